/*
 * Starts the Unity Analytics SDK with a fixed project ID string when this component's Start runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Cloud.Analytics;

public class UnityAnalyticsIntegration : MonoBehaviour
{
	void Start()
	{
		UnityAnalytics.StartSDK ("YOUR_UNITY_ANALYTICS_PROJECT_ID");
	}
}
