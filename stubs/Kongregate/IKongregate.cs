// Stand-in for the Kongregate SDK's interfaces (namespace Kongregate): the parts of the API the game calls.
using System;
using System.Collections.Generic;

namespace Kongregate
{
	public interface IAnalytics
	{
		void FinishPurchase(string resultCode, string transactionId, Dictionary<string, object> gameFields);
		void StartPurchase(string productId, int quantity, Dictionary<string, object> gameFields);
		void SetCommonPropsCallback(Func<Dictionary<string, object>> callback);
		void AddEvent(string eventName, Dictionary<string, object> eventFields);
	}

	public interface IMobile
	{
		void ButtonSetNativeRendering(bool enabled);
		void OpenKongregateWindow();
		void OpenKongregateWindow(string target);
	}

	public interface IMtx
	{
		void RequestUserItemList();
		bool HasItem(string identifier);
	}

	public interface IServices
	{
		string GetUsername();
	}

	public interface IStats
	{
		void Submit(string statName, long value);
	}
}
