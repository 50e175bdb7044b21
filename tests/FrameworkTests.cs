/*
 * Exercises the framework's shared services directly: Caller's named listeners and echoes,
 * PuppetMaster's frame-counted delayed actions and state-gated updates, and SaveObject's
 * save-and-reload round trip. Time advances only through Engine.Step, so frame counts in the
 * asserts are exact. The tests that change shared static state (update slots, game state, saved
 * values) set it back at the end.
 */
using System;
using UnityEngine;
using Xunit;

public class FrameworkTests
{
	[Fact]
	public void Caller_CallsListenersEchoesAnswersAndCancels()
	{
		Caller caller = new Caller();
		int calls = 0;
		float sum = 0;
		Action onHit = () => calls++;
		Action<float> onAdd = x => sum += x;
		Action selfCancel = null;
		// This listener removes itself while "hit" is being dispatched; calls reaching 1 after the
		// first Call shows that onHit, registered after it, still ran in that same dispatch.
		selfCancel = () => caller.CancelListen("hit", selfCancel);
		caller.Listen("hit", selfCancel);
		caller.Listen("hit", onHit);
		caller.Listen<float>("add", onAdd);
		caller.ListenEcho<string>("who", () => "a");
		caller.ListenEcho<string>("who", () => "b");

		caller.Call("hit");
		caller.Call("add", 2.5f);
		Assert.Equal(1, calls);
		Assert.Equal(2.5f, sum);
		// Echo returns each echo listener's answer in the order the listeners were added.
		Assert.Equal(new[] { "a", "b" }, caller.Echo<string>("who"));

		caller.CancelListen("hit", onHit);
		caller.CancelListen<float>("add", onAdd);
		caller.Call("hit");
		caller.Call("add", 1f);
		Assert.Equal(1, calls);
		Assert.Equal(2.5f, sum);
	}

	[Fact]
	public void PuppetMaster_WaitToDoCountsFramesReplacesAndCancelsByKey()
	{
		string done = "";
		PuppetMaster.WaitToDo(() => done += "a", 3, "fwA");
		PuppetMaster.WaitToDo(() => done += "b", 2, "fwB");
		// Reusing the key "fwB" replaces the pending "b" action, and cancelling "fwC" drops "c":
		// after 2 frames only "B" has run, "a" follows on frame 3, and the 3 extra frames add
		// nothing because each action runs once.
		PuppetMaster.WaitToDo(() => done += "B", 2, "fwB");
		PuppetMaster.WaitToDo(() => done += "c", 1, "fwC");
		PuppetMaster.CancelWaitToDo("fwC");

		Engine.Step(2);
		Assert.Equal("B", done);
		Engine.Step(1);
		Assert.Equal("Ba", done);
		Engine.Step(3);
		Assert.Equal("Ba", done);
	}

	[Fact]
	public void PuppetMaster_UpdatesRunOnlyInTheirGameState()
	{
		GameState before = PuppetMaster.gameState;
		int play = 0, any = 0, limited = 0;
		Puppet puppet = new GameObject("fwPuppet").AddComponent<Puppet>();
		puppet.SetLimitedUpdate(() => limited++, "fwLimited", 2);
		PuppetMaster.SetUpdate(() => play++, "fwPlay", GameState.Play);
		PuppetMaster.SetUpdate(() => any++, "fwAny");
		// In pause only the update registered without a state runs; fwPlay counts only once the
		// state is Play.
		PuppetMaster.gameState = GameState.pause;

		Engine.Step(2);
		Assert.Equal(0, play);
		Assert.Equal(2, any);
		PuppetMaster.gameState = GameState.Play;
		Engine.Step(2);
		Assert.Equal(2, play);
		Assert.Equal(4, any);
		Assert.Equal(2, limited);

		// Passing null for a key removes that update, so the frame after leaves both counters
		// unchanged.
		PuppetMaster.SetUpdate(null, "fwPlay");
		PuppetMaster.SetUpdate(null, "fwAny");
		PuppetMaster.gameState = before;
		Engine.Step(1);
		Assert.Equal(2, play);
		Assert.Equal(4, any);
		UnityEngine.Object.Destroy(puppet.gameObject);
	}

	[Fact]
	public void SaveObject_SavedValuesLoadBack()
	{
		Progress progress = SaveObject.Get<Progress>();
		long golds = progress.golds;
		int chiliBomb = progress.chiliBomb;
		float sfx = SaveObject.Get<Settings>().SFXVol;
		// A value above the int range checks that golds keeps its full long value through the
		// save.
		progress.golds = 123456789012;
		progress.chiliBomb = 7;
		SaveObject.Get<Settings>().SFXVol = 0.25f;
		SaveObject.Save();

		SaveObject.Load();
		// Load builds new objects instead of refreshing the old ones, so the values read next come
		// from the saved data.
		Assert.NotSame(progress, SaveObject.Get<Progress>());
		Assert.Equal(123456789012, SaveObject.Get<Progress>().golds);
		Assert.Equal(7, (int)SaveObject.Get<Progress>().chiliBomb);
		Assert.Equal(0.25f, SaveObject.Get<Settings>().SFXVol);

		SaveObject.Get<Progress>().golds = golds;
		SaveObject.Get<Progress>().chiliBomb = chiliBomb;
		SaveObject.Get<Settings>().SFXVol = sfx;
		SaveObject.Save();
	}
}
