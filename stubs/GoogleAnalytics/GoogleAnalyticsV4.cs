// Stand-in for the Google Analytics plug-in: a blank component the scenes hold.
public class GoogleAnalyticsV4 : UnityEngine.Behaviour { }
