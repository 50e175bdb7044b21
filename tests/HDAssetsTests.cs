/*
 * Drives the HD asset path with console output captured. With HD mode on and an empty PlayFab
 * content folder, PABM's request for the HD bundle fails. A TestUsePABM component then downloads,
 * instantiates, uninstantiates and reloads Environment12 over 860 frames. The printed lines must
 * contain the expected ones in order; the download line must appear twice and the cache line once.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HDAssetsTests
{
	[Fact]
	public void TestUsePABM_DownloadsOnceSwapsInHDAnswersFromCacheAndLoadsAgainAfterUnload()
	{
		TextWriter stdout = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		GameObject check = new GameObject("check");
		try
		{
			// a bundle that the content server lacks is given up, and the requests after it are still served
			PuppetMaybeHD.HDMode = true;
			PlayFab.PlayFabSettings.ContentFolder = Directory.CreateTempSubdirectory().FullName;
			PABM.PrepareAsset("Environment12_HD");
			PlayFab.PlayFabSettings.ContentFolder = null;
			check.AddComponent<TestUsePABM>();
			Engine.Step(10);
			Assert.Contains(Engine.AllObjects(), g => g.name == "Environment12(Clone)" && g.transform.position.y == 4000);
			Assert.Contains(Engine.AllObjects(), g => g.name == "Environment12_HD(Clone)" && g.transform.position.y == -4000);
			bool isHD;
			Assert.Equal("Environment12_HD(Clone)", PuppetMaybeHD.instantiate("Backgrounds/Environment12", Vector3.zero, out isHD).name);
			Assert.True(isHD);
			PuppetMaybeHD.HDMode = false;
			Assert.Equal("Environment12", PuppetMaybeHD.Load("Backgrounds/Environment12").name);
			Assert.Null(PABM.GetAsset("Environment12_HD"));
			PuppetMaybeHD.HDMode = true;

			check.SendMessage("Uninstantiate2", SendMessageOptions.RequireReceiver);
			Engine.Step(850);
		}
		finally
		{
			// Runs even when an assertion fails, so HD mode, the test object and the console are
			// put back for later tests.
			PuppetMaybeHD.HDMode = false;
			UnityEngine.Object.Destroy(check);
			Console.SetOut(stdout);
		}
		string[] lines = log.ToString().Split(Environment.NewLine);
		string[] expected = { "ERROR: [NotFound] -- No content with the key a_environment12_v1", "DOWNLOAD FROM URl a_environment12_v1", "Uninstantiate", "Load bundle from cache environment12", "InstantiateIt2",
			"StartInstantiate", "InstantiateIt", "1", "Uninstantiate", "StartInstantiate2", "InstantiateIt2", "1" };
		int found = 0;
		// The expected lines only need to appear in this order, with any lines between them: found
		// moves on only when a line equals the next expected one. A stray line between
		// "Uninstantiate" and "Load bundle from cache environment12" is skipped, but those two
		// lines appearing in the reverse order would leave found short.
		foreach (string line in lines)
			if (found < expected.Length && line == expected[found])
				found++;
		Assert.Equal(expected.Length, found);
		Assert.Equal(2, lines.Count(l => l.StartsWith("DOWNLOAD FROM URl")));
		Assert.Single(lines, l => l.StartsWith("Load bundle from cache"));
	}
}
