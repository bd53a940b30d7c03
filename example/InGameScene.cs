// Scene 1: the ride. Positions here are in the game's world units: a tile and the rider are 10 x 10,
// and the camera's orthographic size of 50/3 shows 50 x 33.3 units (9.6 screen pixels a unit).
using UnityEngine;

public static partial class Scenes
{
	/// <summary>A part of the popup at local (x, y), in front of the camera whose z the menu takes: a button at 5 with a
	/// box collider, a panel behind at 6.</summary>
	static Transform Popup(string name, Transform menu, float x, float y, float w, float h, bool button)
	{
		Transform t = button ? Button(name, menu, x, y, w, h) : Quad(name, menu, x, y, w, h);
		t.localPosition = new Vector3(x, y, button ? 5 : 6);
		return t;
	}
	/// <summary>An empty 3D text at local (x, y, z): the HUD's in front of the ride, the popup's in front of the camera.</summary>
	static TextMesh GuiText(string name, Transform parent, float x, float y, float z)
	{
		Transform t = Text(name, parent, x, y, "");
		t.localPosition = new Vector3(x, y, z);
		return (TextMesh)t.GetComponent(typeof(TextMesh));
	}
	static ParticleEmitter Emitter(string name) { return (ParticleEmitter)Make(name, null, 0, 0, 0, typeof(ParticleEmitter)).GetComponent(typeof(ParticleEmitter)); }
	/// <summary>A prefab master of w x h units with its script, and a box collider when the ride ray casts it.</summary>
	static Transform Master(string name, float w, float h, System.Type script, bool collider)
	{
		Transform t = Quad(name, null, 0, 0, w, h);
		if (script != null) t.gameObject.AddComponent(script);
		if (collider) t.gameObject.AddComponent(typeof(BoxCollider));
		Engine.MakePrefab(t.gameObject);
		return t;
	}

	/// <summary>Scene 1: the camera, the level builder with its masters, the rider and its ghost, the in-game GUI,
	/// the popups (parked left), the trick tip, the emitters and the sounds.</summary>
	static void BuildInGame()
	{
		Camera camera = MainCamera("Main Camera", 0, 0);
		camera.orthographicSize = 50f / 3f;
		Shader fastShader = new Shader();

		LevelSetup level = Script<LevelSetup>("LevelSetup");
		level.fastShader = fastShader;
		level.tileMaterial = NamedMaterial("Tiles");
		level.backgroundMaterial = NamedMaterial("Background");
		level.carRedMaterial = NamedMaterial("CarRed");
		level.carBlackMaterial = NamedMaterial("CarBlack");
		level.carBlueMaterial = NamedMaterial("CarBlue");
		level.tokenLIFE = Master("Token", 5, 5, null, false);
		level.starMaster = Master("Star", 5, 5, typeof(StarRotationScript), false);
		level.arrowMaster = Master("Arrow", 6, 6, typeof(ArrowRotationScript), false);
		level.boulderMaster = Master("Boulder", 8, 8, typeof(Boulder), false);
		level.skullBoulderMaster = Master("SkullBoulder", 8, 8, typeof(Boulder), false);
		level.carMaster = Master("Car", 16, 8, typeof(Car), true);
		level.wheelMaster = Master("Wheel", 3, 3, null, false);
		// Location 2 gives each car wheels of its own; location 3 keeps these.
		Car car = (Car)level.carMaster.GetComponent(typeof(Car));
		car.lhsWheel = car.rhsWheel = level.wheelMaster;
		level.scooterMaster = Master("Scooter", 6, 8, typeof(Scooter), true);
		level.buggyMaster = Master("Buggy", 8, 7, typeof(Buggy), true);
		level.birdMaster = Master("Bird", 6, 4, typeof(Bird), true);
		level.flamingBarrelMaster = Master("FlamingBarrel", 6, 8, null, false);
		level.pitchForkMaster = Master("PitchFork", 8, 30, typeof(PitchForkScript), true);
		level.ghoulMaster = Master("Ghoul", 12, 18, typeof(GhoulScript), true);

		SkaterControl game = Script<SkaterControl>("SkaterControl");
		game.mainCamera = camera.transform;
		game.mainCameraActualCamera = camera;
		game.fastShader = fastShader;
		game.midgroundLayer = Quad("Midground", null, 0, 0, 80, 40);
		game.midgroundLayer.renderer.sharedMaterial = level.backgroundMaterial;
		game.midgroundLayer.localPosition = new Vector3(0, 0, 10);

		// The rider stands on row 1 of the map, a unit into column 0 (SaveGhost ends a recording at a
		// frame at x 0): feet at the tile's surface (its centre less the collision buffer), head on top,
		// torso in the middle, the rear point at the back wheel.
		game.skaterFrames = NamedMaterial("SkaterFrames");
		game.ghostSkaterFrames = NamedMaterial("GhostSkaterFrames");
		game.theSkater = Make("Skater", null, 1, -10 + 5 - Tile.collisionBuffer, -0.5f, typeof(MeshRenderer));
		game.theSkater.renderer.sharedMaterial = game.skaterFrames;
		game.collisionPoint = Make("CollisionPoint", game.theSkater, 0, -5, 0);
		game.headCollisionPoint = Make("HeadPoint", game.theSkater, 0, 5, 0);
		Make("MidPoint", game.theSkater, 0, 0, 0);
		game.rearCollisionPoint = Make("LeftPoint", game.theSkater, -5, -5, 0);
		game.theGhostSkater = Make("GhostSkater", null, -99999, 0, -1.01f, typeof(MeshRenderer));
		game.theGhostSkater.renderer.sharedMaterial = game.ghostSkaterFrames;
		game.movingObjectBasePoint = Make("MovingObjectBasePoint", null, 0, 0, 0);

		// The HUD follows the camera; the code puts the texts and its sprites in the corners.
		game.inGameGuiParent = Make("InGameGui", null, 0, 0, 0);
		game.inGameGuiAtlasMaterial = NamedMaterial("InGameGuiAtlas");
		game.inGameGuiAtlasMaterial.mainTexture = new Texture2D();
		game.loadingIcon = Quad("LoadingIcon", camera.transform, 0, 0, 3, 3);
		game.loadingIcon.localPosition = new Vector3(0, 0, 50);
		game.GUI_score3DText = (game.scoreTextMesh = GuiText("ScoreText", game.inGameGuiParent, 0, 0, -2)).transform;
		game.GUI_lives3DText = (game.livesTextMesh = GuiText("LivesText", game.inGameGuiParent, 0, 0, -2)).transform;
		game.GUI_tokens3DText = (game.tokensTextMesh = GuiText("TokensText", game.inGameGuiParent, 0, 0, -2)).transform;
		game.GUI_tricks3DText = (game.tricksTextMesh = GuiText("TricksText", game.inGameGuiParent, 0, 0, -2)).transform;
		game.levelInfoText = GuiText("LevelInfoText", game.inGameGuiParent, 0, 6, -2);
		game.levelInfoShadowText = GuiText("LevelInfoShadowText", game.inGameGuiParent, 0.2f, 5.8f, -1.9f);
		game.levelInfoSmallerText = GuiText("LevelInfoSmallerText", game.inGameGuiParent, 0, 1, -2);
		game.levelInfoSmallerShadowText = GuiText("LevelInfoSmallerShadowText", game.inGameGuiParent, 0.2f, 0.8f, -1.9f);
		game.debugText = GuiText("DebugText", game.inGameGuiParent, 0, -12, -2);

		// The popups: buttons in the three slots the code uses (screen y 64, x 96, 240 and 384), and
		// resume, continue and try again, each shown alone, above the middle one (screen 240, 141).
		Transform menu = game.endgameMenuParent = Make("EndgameMenu", null, -99999, 0, -100);
		game.popupTitle = (game.popupTitleMesh = GuiText("PopupTitle", menu, 0, 11, 4)).transform;
		game.popupTitleShadow = (game.popupTitleShadowMesh = GuiText("PopupTitleShadow", menu, 0.2f, 10.8f, 4.1f)).transform;
		game.popupTextScore = (game.popupTextScoreMesh = GuiText("PopupScore", menu, -10, 4, 4)).transform;
		game.popupTextScoreShadow = (game.popupTextScoreShadowMesh = GuiText("PopupScoreShadow", menu, -9.8f, 3.8f, 4.1f)).transform;
		game.popupTextHighScore = (game.popupTextHighScoreMesh = GuiText("PopupHighScore", menu, 10, 4, 4)).transform;
		game.popupTextHighScoreShadow = (game.popupTextHighScoreShadowMesh = GuiText("PopupHighScoreShadow", menu, 10.2f, 3.8f, 4.1f)).transform;
		game.popupButtonMainMenu = Popup("MainMenuButton", menu, -15, -10, 12, 6, true);
		game.popupButtonReplay = Popup("ReplayButton", menu, 15, -10, 12, 6, true);
		game.popupButtonNext = Popup("NextButton", menu, 15, -10, 12, 6, true);
		game.popupButtonSoundOn = Popup("SoundOnButton", menu, 0, -10, 12, 6, true);
		game.popupButtonSoundOff = Popup("SoundOffButton", menu, 0, -10, 12, 6, true);
		game.popupButtonResume = Popup("ResumeButton", menu, 0, -2, 12, 6, true);
		game.popupButtonContinue = Popup("ContinueButton", menu, 0, -2, 12, 6, true);
		game.popupButtonTryAgain = Popup("TryAgainButton", menu, 0, -2, 12, 6, true);
		game.popupLevelCompleteBackPanelLHS = Popup("LevelCompletePanelLeft", menu, -12, 2, 22, 26, false);
		game.popupLevelCompleteBackPanelRHS = Popup("LevelCompletePanelRight", menu, 12, 2, 22, 26, false);
		game.popupLevelCompleteNoSlamsAchievement = Popup("NoSlamsAchievement", menu, 8, 8, 3, 3, false);
		game.popupLevelCompleteAllTokensAchievement = Popup("AllTokensAchievement", menu, 12, 8, 3, 3, false);
		game.popupLevelCompleteHighScoreAchievement = Popup("HighScoreAchievement", menu, 16, 8, 3, 3, false);
		game.popupRaceBackPanelLHS = Popup("RacePanelLeft", menu, -12, 2, 22, 26, false);
		game.popupRaceBackPanelRHS = Popup("RacePanelRight", menu, 12, 2, 22, 26, false);
		game.popupRaceFlag1 = Popup("RaceFlag1", menu, 8, 8, 3, 3, false);
		game.popupRaceFlag2 = Popup("RaceFlag2", menu, 12, 8, 3, 3, false);
		game.popupRaceFlag3 = Popup("RaceFlag3", menu, 16, 8, 3, 3, false);

		// The trick tip is placed over the camera when it shows; its panel is tapped away.
		game.trickTipBackground = Button("TrickTipPanel", null, -99999, 0, 40, 26);
		game.trickTipBackground.localPosition = new Vector3(-99999, 0, -3.6f);
		game.trickTipDarkScreen = Quad("TrickTipDarkScreen", null, -99999, 0, 50, 34);
		game.trickTipDarkScreen.localPosition = new Vector3(-99999, 0, -3.5f);

		game.tokenEmitter = Emitter("TokenEmitter");
		game.starEmitter = Emitter("StarEmitter");
		game.boostEmitter = Emitter("BoostEmitter");

		game.soundRolling = Sound("SoundRolling"); game.soundFreeHub = Sound("SoundFreeHub");
		game.soundRailGrind = Sound("SoundRailGrind"); game.soundRailHit = Sound("SoundRailHit");
		game.soundLedgeGrind = Sound("SoundLedgeGrind"); game.soundOllieHit = Sound("SoundOllieHit");
		game.soundLand = Sound("SoundLand"); game.soundSlam = Sound("SoundSlam");
		game.soundBoost = Sound("SoundBoost"); game.soundToken = Sound("SoundToken");
		game.soundStar = Sound("SoundStar"); game.soundExtraLife = Sound("SoundExtraLife");
		game.soundCheckPoint = Sound("SoundCheckPoint"); game.soundAchievement = Sound("SoundAchievement");
		game.soundMenuButtonHit = Sound("SoundMenuButtonHit"); game.soundCarHorn = Sound("SoundCarHorn");
		game.soundEngine = Sound("SoundEngine"); game.soundScooterEngine = Sound("SoundScooterEngine");
		game.soundBoulder = Sound("SoundBoulder"); game.soundBird = Sound("SoundBird");
		game.soundGhoul = Sound("SoundGhoul");

		Script<FlurryAndroidEventStuff>("Flurry");
	}
}
