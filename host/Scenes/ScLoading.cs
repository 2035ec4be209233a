// Scene builder of scLoading: the wanted poster (WantedPosterCtrl) that LoadingCtrl waits for, and the blinking label (LoadingUI).
using UnityEngine;
using static SceneKit;

static class ScLoading
{
	public static void Build()
	{
		GameObject ui = Obj("UI Root");

		LoadingCtrl loading = Child<LoadingCtrl>(ui, "LoadingCtrl");
		loading.label = Label(loading.gameObject, "LoadingText");

		LoadingUI blink = Child<LoadingUI>(ui, "LoadingUI");
		blink.LoadingLabel = Label(blink.gameObject, "LoadingLabel", "Loading...");

		// The poster: two boss images that slide to their points in relay mode, the clear stamp and the drop stars.
		WantedPosterCtrl poster = Child<WantedPosterCtrl>(ui, "WantedPoster");
		poster.loadCtrl = loading;
		poster.poster1 = Obj("Poster1", poster.gameObject);
		poster.poster2 = Obj("Poster2", poster.gameObject);
		poster.main_img1 = Child<tk2dSprite>(poster.poster1, "MainImg");
		poster.main_img2 = Child<tk2dSprite>(poster.poster2, "MainImg");
		poster.clearImg = Child<UISprite>(poster.gameObject, "ClearImg", false).gameObject;
		poster.point = new Transform[] { Obj("Point1", poster.gameObject).transform, Obj("Point2", poster.gameObject).transform };
		poster.point[0].localPosition = new Vector3(-1, 0, 0);
		poster.point[1].localPosition = new Vector3(1, 0, 0);
		poster.DropStar = new UISprite[4];
		for (int i = 0; i < 4; i++) poster.DropStar[i] = Child<UISprite>(poster.gameObject, "DropStar" + (i + 1));
		poster.huizhangtype = Child<UISprite>(poster.DropStar[1].gameObject, "Badge");
	}
}
