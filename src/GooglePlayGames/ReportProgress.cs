/*
 * Callback signature for reporting progress on an ID, with a success flag passed back.
 */
using System;

namespace GooglePlayGames {
	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
