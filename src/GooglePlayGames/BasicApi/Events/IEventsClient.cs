/*
 * Events client: fetch all events or one by ID from a chosen data source, each reporting a status
 * through its callback, or increment an event by an unsigned step count.
 */
using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events {
	public interface IEventsClient {
		void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);
		void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);
		void IncrementEvent(string eventId, uint stepsToIncrement);
	}
}
