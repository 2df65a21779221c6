/*
 * Checks the host commands: dump prints the scene tree and, given a path, its members with values,
 * while commands the host can't carry out throw.
 */
using System;
using Xunit;

public class HostTests : SceneTest
{
	[Fact]
	public void DumpShowsTheSceneAndAnObjectsMembers()
	{
		Load("Menu");
		Run("dump");
		Assert.Contains("\n  Menu (inactive)\n", Output);
		Assert.Contains("DebugLabel: Debug mode [v 1.0]\\n2026-12-13\n", Output);
		Run("dump /Managers");
		Assert.Contains("  VehicleInfo = []\n", Output);
		Assert.Contains("  CurrentVehicle = -1\n", Output);
	}

	[Fact]
	public void WhatCantBeCarriedOutIsRefused()
	{
		Load("Menu");
		Assert.Throws<Exception>(() => Run("jump"));
		// HelpScreen is inactive at load, so Find can't reach its Close and the send throws.
		Assert.Throws<Exception>(() => Run("send /HelpScreen/Close OnClick"));
		Assert.Throws<Exception>(() => Run("send /Managers NoSuchMethod"));
		Assert.Throws<Exception>(() => Run("set /Managers PropertyManager.NoSuchField 1"));
		Run("# a comment", "");

		// An unknown scene is reported on the next frame and the loaded scene stays, so BottomDock
		// is still found.
		UnityEngine.Application.LoadLevel("Nowhere");
		Run("frames 1");
		Assert.Contains("no scene named Nowhere", Output);
		Assert.True(Active("/BottomDock"));
	}
}
