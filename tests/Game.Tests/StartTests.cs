using System;
using UnityEngine;
using Xunit;

// Shares the engine's frame loop and the client's singletons with the other tests that start the host.
[Collection("Client")]
public class StartTests
{
	[Fact]
	public void TheStartEntersLoginBehindTheLoadingAndSceneChangeViews()
	{
		// The host's first scene (UI Root, Main with GameMain) on the checkout's Assets; nothing listens on the port.
		TestHost.Start(1);
		PlayerLoop.Run(90, 1f / 30);

		Assert.Equal(SceneState.Login, Global.sceneFSM.State);
		Assert.Equal("Login", PlayerLoop.ActiveScene);
		Assert.True(ResourceManager.Instance.HasResource("Config"));
		Assert.True(UIManager.Instance.IsShow("LoadingView"));
		// The scene change opened its view and closed it again once the Login scene was in.
		Assert.NotNull(UIManager.Instance.GetLayer(UILayer.Tip).Find("ChangeSceneView"));
		Assert.False(UIManager.Instance.IsShow("ChangeSceneView"));
		Assert.False(ChangeSceneManager.instance.isChange);
	}
}
