// Scene builder of scSplash, the start-up screen: what InitializationGame and NoticeManager find or are wired to.
using UnityEngine;
using static SceneKit;

static class ScSplash
{
	public static void Build()
	{
		GameObject ui = Obj("UI Root");
		Label(ui, "VersionLabel");
		UILabel loading = Label(ui, "LoadingLabel");
		loading.enabled = false;

		InitializationGame intro = Child<InitializationGame>(ui, "InitializationGame");
		Set(intro, "LoadingLabel", loading);

		GameObject notice = Prefab("NoticeObj");
		Child<UITexture>(notice, "Notice");
		Child<UISprite>(notice, "Btn_Close");

		NoticeManager notices = Child<NoticeManager>(ui, "NoticeManager");
		notices.IntroCtr = intro;
		notices.NoticeObj = notice;
	}
}
