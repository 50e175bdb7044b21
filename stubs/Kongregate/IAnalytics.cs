// Stand-in for Kongregate
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Kongregate
{
	public interface IAnalytics
	{
		void FinishPurchase(string resultCode, string transactionId, Dictionary<string, object> gameFields);
		void StartPurchase(string productId, int quantity, Dictionary<string, object> gameFields);
		void SetCommonPropsCallback(Func<Dictionary<string, object>> callback);
		void AddEvent(string eventName, Dictionary<string, object> eventFields);
	}
}
