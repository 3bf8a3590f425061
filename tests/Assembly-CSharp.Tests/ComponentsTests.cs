using System.Collections.Generic;
using System.IO;
using System.Linq;
using DorvaDex;
using DorvaDex.Data;
using Host;
using UnityEngine;
using UnityStandIn;
using Xunit;

public class ComponentsTests
{
	/// <summary>Receives what a CardDataForwarder sends.</summary>
	public class Receiver : MonoBehaviour
	{
		public DataObject Received;
		/// <summary>
		/// Reached only by name, as the message string the forwarder test passes to
		/// SetTargetMessage; it keeps the last data sent.
		/// </summary>
		void OnCardDropped(DataObject data) { Received = data; }
	}

	/// <summary>
	/// The reply is registered before Game.Start so the login that starts the game finds it; the
	/// default answer only names the new user 1001. Callers dispose the returned server with using.
	/// </summary>
	static TestServer StartGame(string login = "{\"new_user\":\"1001\"}")
	{
		TestServer server = new TestServer().Reply("getUserAccount", login);
		Game.Start();
		return server;
	}

	/// <summary>
	/// Names the object after the component type, then overwrites only the fields the JSON names,
	/// so the default "{}" leaves every field as the component starts with it.
	/// </summary>
	static T Add<T>(string json = "{}") where T : Component
	{
		T component = new GameObject(typeof(T).Name).AddComponent<T>();
		JsonUtility.FromJsonOverwrite(json, component);
		return component;
	}

	/// <summary>
	/// Compares by distance with a 0.01 tolerance, for positions built from sines where exact
	/// equality would fail on rounding.
	/// </summary>
	static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", got " + actual);
	}

	/// <summary>
	/// Keeps only the message text. The handler is not removed here, so the list goes on collecting
	/// for the rest of the run.
	/// </summary>
	static List<string> CaptureLog()
	{
		List<string> lines = new List<string>();
		Application.logMessageReceived += (message, stack, type) => lines.Add(message);
		return lines;
	}

	[Fact]
	public void HoverBobsAroundWhereItStarted()
	{
		Game.Fresh();
		Hover hover = Add<Hover>("{\"speed\":2,\"amplitude\":0.5,\"timeOffset\":0}");
		hover.transform.localPosition = new Vector3(3f, 4f, 1f);
		Engine.RunFrames(20);
		// The JSON gives speed 2, amplitude 0.5 and no time offset, so after 20 frames y is
		// expected at 4 + 0.5·sin(2·Time.time), with x and z untouched.
		AssertNear(new Vector3(3f, 4f + 0.5f * Mathf.Sin(2f * Time.time), 1f), hover.transform.localPosition);
	}

	[Fact]
	public void ScrollingUVsAdvanceTheOffsetAndWriteItOnlyWhileTheRendererShows()
	{
		Game.Fresh();
		Renderer renderer = new GameObject("lava").AddComponent<Renderer>();
		renderer.materials = new[] { new Material(Shader.Find("a")), new Material(Shader.Find("b")) };
		ScrollingUVs uvs = renderer.gameObject.AddComponent<ScrollingUVs>();
		// Index 1 picks the second material, the only one whose _Illum2 offset the test reads.
		uvs.materialIndex = 1;
		Engine.RunFrames(1);
		Vector2 first = renderer.materials[1].GetTextureOffset("_Illum2");
		Engine.RunFrames(30);
		// Thirty frames should move the offset by 30 steps of uvAnimationRate·FrameTime from its
		// value after the first frame.
		Assert.True(first + uvs.uvAnimationRate * Engine.FrameTime * 30 == renderer.materials[1].GetTextureOffset("_Illum2"));

		renderer.enabled = false;
		Engine.RunFrames(30);
		renderer.enabled = true;
		Engine.RunFrames(1);
		// 61 steps in all: 30 shown, 30 with the renderer off and 1 after it is back. The offset
		// therefore keeps advancing while hidden; only the write is skipped, and the first frame
		// back catches up.
		Assert.True(first + uvs.uvAnimationRate * Engine.FrameTime * 61 == renderer.materials[1].GetTextureOffset("_Illum2"));
	}

	[Fact]
	public void TextureScrollerMovesTheMainTextureATenthOfItsRatesPerSecond()
	{
		Game.Fresh();
		Renderer renderer = new GameObject("sky").AddComponent<Renderer>();
		TextureScroller scroller = renderer.gameObject.AddComponent<TextureScroller>();
		scroller.vertScrolling = 1f;
		Engine.RunFrames(60);
		// Only vertScrolling is set, to 1. After 60 frames the test expects 0.1 on y, and 0.05 on
		// x with no horizontal rate set here.
		Assert.True(new Vector2(0.05f, 0.1f) == renderer.material.mainTextureOffset);
	}

	[Fact]
	public void ColorAnimationHelperPutsItsAnimatedColourOnTheMaterialEachFrame()
	{
		Game.Fresh();
		Renderer renderer = new GameObject("glow").AddComponent<Renderer>();
		ColorAnimationHelper helper = renderer.gameObject.AddComponent<ColorAnimationHelper>();
		helper.propertieName = "_TintColor";
		helper.color = Color.red;
		Engine.RunFrames(1);
		Assert.Equal(Color.red, renderer.material.GetColor("_TintColor"));

		// WithAlpha keeps red's channels and lowers only alpha to 0.25, which the next frame must
		// carry to _TintColor.
		helper.color = Color.red.WithAlpha(0.25f);
		Engine.RunFrames(1);
		Assert.Equal(new Color(1f, 0f, 0f, 0.25f), renderer.material.GetColor("_TintColor"));
	}

	[Fact]
	public void CraftingFillHelperSetsAOneUnitBandOnTheMaterialsOfItsObjects()
	{
		Game.Fresh();
		Renderer a = new GameObject("a").AddComponent<Renderer>();
		Renderer b = new GameObject("b").AddComponent<Renderer>();
		CraftingFillHelper helper = Add<CraftingFillHelper>("{\"minHeight\":0,\"maxHeight\":2}");
		// getMaterialsOn holds scene objects, which JSON through Add can't fill, so it is set
		// directly before the first frame.
		Scenes.SetField(helper, "getMaterialsOn", new[] { a.gameObject, b.gameObject });
		Engine.RunFrames(1);
		helper.setFill(0.5f);
		// With the band limits minHeight 0 and maxHeight 2, a fill of 0.5 is expected to give
		// _HeightMin 0 and _HeightMax 1 on both renderers, a band one unit wide.
		Assert.All(new[] { a, b }, r => Assert.Equal((0f, 1f), (r.material.GetFloat("_HeightMin"), r.material.GetFloat("_HeightMax"))));
		helper.setFill(3f);
		// A fill of 3 is past the range, and the top of the band is expected to stop at maxHeight
		// 2.
		Assert.Equal(2f, b.material.GetFloat("_HeightMax"));
	}

	[Fact]
	public void TextScalerKeepsTheFirstFontThatFitsElseShrinksTheLabel()
	{
		Game.Fresh();
		tk2dTextMesh label = new GameObject("label").AddComponent<tk2dTextMesh>();
		label.scale = new Vector3(20f, 20f, 1f);
		label.text = "Hello";
		TextScaler scaler = label.gameObject.AddComponent<TextScaler>();
		scaler.Fonts = new[] { new GameObject("big").AddComponent<tk2dFontData>(), new GameObject("small").AddComponent<tk2dFontData>() };
		// One line at scale 20 fits the first font, so that font is kept and the scale is left
		// alone.
		Engine.RunFrames(1);
		Assert.Same(scaler.Fonts[0], label.font);
		Assert.Equal(20f, label.scale.y);

		label.text = "Two\nlines";
		// Two lines no longer fit the first font: the second is chosen and the scale goes back to
		// one.
		Engine.RunFrames(1);
		Assert.Same(scaler.Fonts[1], label.font);
		Assert.Equal(Vector3.one, label.scale);

		label.text = string.Join("\n", Enumerable.Repeat("line", 30));
		// Commit applies at once, with no frame run. Thirty lines fit no font, so the label keeps
		// the last one and shrinks to 0.75.
		scaler.Commit();
		Assert.Same(scaler.Fonts[1], label.font);
		Assert.Equal(Vector3.one * 0.75f, label.scale);
	}

	[Fact]
	public void CardDataForwarderSendsTheDroppedDataToItsTarget()
	{
		Game.Fresh();
		Receiver receiver = Add<Receiver>();
		CardDataForwarder forwarder = Add<CardDataForwarder>();
		DataObject card = new DataObject();
		// With no target set yet, the data is refused.
		Assert.False(forwarder.ReceiveDataObject(card, null));

		forwarder.SetTargetMessage(receiver.gameObject, "OnCardDropped");
		forwarder.SetDropPosition(new Vector3(1f, 2f, 0f));
		// Once a target and message are set, the data reaches Receiver.OnCardDropped and true
		// comes back. GetDropTarget then gives the position set just before.
		Assert.True(forwarder.ReceiveDataObject(card, null));
		Assert.Same(card, receiver.Received);
		Assert.Equal(new Vector3(1f, 2f, 0f), forwarder.GetDropTarget(card));

		forwarder.SetTargetMessage(receiver.gameObject, "OnCardDropped", false);
		// With false as third argument ReceiveDataObject reports false, yet the next assert shows
		// the receiver was still handed the new data.
		Assert.False(forwarder.ReceiveDataObject(new DataObject(), null));
		Assert.NotSame(card, receiver.Received);
	}

	[Fact]
	public void PrefabSpawnerPutsACopyOfItsResourceAtItsOrigin()
	{
		Game.Fresh();
		// The builder scales the Effects/Gem prefab by 3; the asserts below expect that scale not
		// to reach the copy.
		Engine.PrefabBuilders["Effects/Gem"] = gem => gem.transform.localScale = Vector3.one * 3f;
		PrefabSpawner spawner = Add<PrefabSpawner>("{\"resourceAssetName\":\"Effects/Gem\"}");
		spawner.transform.position = new Vector3(5f, 1f, 0f);
		spawner.transform.localScale = Vector3.one * 2f;
		Engine.RunFrames(1);
		Transform gem = spawner.transform.GetChild(0);
		// The copy takes the last part of the path plus (Clone) and becomes the spawner's first
		// child.
		Assert.Equal("Gem(Clone)", gem.name);
		AssertNear(new Vector3(5f, 1f, 0f), gem.position);
		// The copy sits at the spawner's world position with local scale one, despite the
		// builder's 3 and the parent's 2.
		Assert.Equal(Vector3.one, gem.localScale);
		JsonUtility.FromJsonOverwrite("{\"resourceAssetName\":\"Effects/None\"}", spawner);
		// A resource with no builder gives null from Spawn.
		Assert.Null(spawner.Spawn());
	}

	[Fact]
	public void AssetPrefabShowsOnlyTheLastAssetAskedForAndReleasesIt()
	{
		string login = "{\"new_user\":\"1001\",\"asset_bundles\":[{\"id\":2,\"bundle_name\":\"ui.unity3d\",\"version\":1,\"preload\":0}],"
			+ "\"bundle_index\":{\"\":[{\"name\":\"icon_gold\",\"bundle\":2}]}}";
		using (TestServer server = new TestServer().Reply("getUserAccount", login).Reply("bundles/ui.unity3d", "icon_gold\nicon_shard"))
		{
			Game.Start();
			Engine.PrefabBuilders["Icons/Gem"] = gem => { };
			AssetPrefab slot = Add<AssetPrefab>();
			int loaded = 0;
			slot.SetCallback(() => loaded++);
			// Two loads in a row, and the later one is expected to win.
			slot.LoadAsset("icon_gold", 0);
			slot.LoadAsset("icon_shard", 2);
			Assert.True(Engine.RunUntil(() => slot.IsAssetLoaded("icon_shard"), 2000));
			Engine.RunFrames(5);
			Assert.Equal("icon_shard(Clone)", slot.transform.Cast<Transform>().Single().name);
			Assert.Null(GameObject.Find("icon_gold(Clone)"));
			// Only icon_shard's copy is shown, icon_gold's never enters the scene, and the
			// callback ran once.
			Assert.Equal(1, loaded);

			slot.ResetAsset();
			// After one frame the copy is gone, and the slot no longer reports the asset as
			// loaded.
			Engine.RunFrames(1);
			Assert.Equal(0, slot.transform.childCount);
			Assert.False(slot.IsAssetLoaded("icon_shard"));

			// With the Icons/ prefix the asset comes from PrefabBuilders and counts as loaded
			// without a frame run, placed at the slot's origin.
			slot.LoadAsset("Gem", 0, "Icons/");
			Assert.True(slot.IsAssetLoaded("Gem"));
			Assert.Equal(Vector3.zero, slot.transform.GetChild(0).localPosition);
		}
	}

	[Fact]
	public void SpriteLookupFindsEachSpriteOfACollectionAndKeepsItsGuidThroughSerialization()
	{
		Game.Fresh();
		tk2dSpriteCollectionData ui = new GameObject("ui").AddComponent<tk2dSpriteCollectionData>();
		ui.materials = new[] { new Material(Shader.Find("Unlit/Transparent")) };
		ui.spriteDefinitions = new[] { new tk2dSpriteDefinition { name = "icon_gold", sourceTextureGUID = "t1" } };
		ui.loadable = true;
		ui.dataGuid = "g1";
		SpriteLookup lookup = ScriptableObject.CreateInstance<SpriteLookup>();
		lookup.ProcessCollection(ui);
		// ProcessCollection files each sprite under its name, taking its ID from sourceTextureGUID
		// and CollectionGUID from dataGuid, and keeps a reference to the collection.
		Assert.Equal(("t1", "g1"), (lookup.Lookup("icon_gold").ID, lookup.Lookup("icon_gold").CollectionGUID));
		Assert.Same(ui, lookup.Lookup("icon_gold").CollectionData);
		// An unknown name gives null.
		Assert.Null(lookup.Lookup("icon_shard"));

		lookup.Serialize();
		// A round trip through Serialize and Deserialize keeps ID, name and GUID but drops the
		// CollectionData reference.
		lookup.Deserialize();
		SpriteInfo info = lookup.Lookup("icon_gold");
		Assert.Equal(("t1", "icon_gold", "g1"), (info.ID, info.Name, info.CollectionGUID));
		Assert.Null(info.CollectionData);
	}

	[Fact]
	public void FrogTongueFollowsItsTipAndIsPulledBackAfterItsProjectile()
	{
		using (TestServer server = StartGame())
		{
			GameObject frog = new GameObject("frog");
			frog.transform.position = new Vector3(10f, 0f, 0f);
			FrogTongue tip = Add<FrogTongue>();
			tip.transform.SetParent(frog.transform, false);
			tip.tongue = frog.AddComponent<LineRenderer>();
			Engine.RunFrames(1);
			tip.transform.localPosition = new Vector3(200f, 0f, 0f);
			Engine.RunFrames(1);
			// With the frog at x 10 and the tip 200 further, points 0 to 9 are expected 200/9
			// apart on x: point 0 at the frog, point 9 at the tip, 210.
			Assert.Equal(new Vector3(10f, 0f, 0f), tip.tongue.GetPosition(0));
			Assert.Equal(new Vector3(10f + 200f / 9f, 0f, 0f), tip.tongue.GetPosition(1));
			// Point 7 is at 10 + 7·200/9 = 10 + 1400/9, lifted by a sine whose phase 14π/9 is
			// 7·2π/9 plus the time since the level loaded.
			AssertNear(new Vector3(10f + 1400f / 9f, Mathf.Sin(14f / 9f * Mathf.PI + Time.timeSinceLevelLoad), 0f), tip.tongue.GetPosition(7));
			Assert.Equal(new Vector3(210f, 0f, 0f), tip.tongue.GetPosition(9));

			tip.OnProjectileComplete();
			// 0.6 seconds after the projectile completes, the tip is expected one step from the
			// frog, at 10 + 200/9.
			Engine.RunSeconds(0.6f);
			AssertNear(new Vector3(10f + 200f / 9f, 0f, 0f), tip.transform.position);
		}
	}

	[Fact]
	public void PlatformSetupMakesTheFacebookComponentAndHockeyDoesNothingOffAndroid()
	{
		Game.Fresh();
		List<string> log = CaptureLog();
		Facebook.IOSFacebookLoader loader = Add<Facebook.IOSFacebookLoader>();
		loader.gameObject.AddComponent<HockeySetup>();
		Engine.RunFrames(1);
		// The overloaded == of UnityEngine.Object makes this true once the loader has been
		// destroyed during the frame.
		Assert.True(loader == null);
		Assert.NotNull(Facebook.FBComponentFactory.GetComponent<Facebook.IOSFacebook>(Facebook.IfNotExist.ReturnNull));
		// No log line at all, so HockeySetup stays silent here.
		Assert.Empty(log);
	}

	[Fact]
	public void TheOfferwallShowsItsLoadingPopupUntilTheWallFailsAndTheLoginInitialisesTheSdk()
	{
		// IronSource.Agent keeps state between tests. Clearing the user id and init arguments
		// first means the asserts below see only what the login set: id 1001 and the offerwall
		// unit.
		IronSource.Agent.setUserId(null);
		IronSource.Agent.init(null, null);
		using (TestServer server = StartGame())
		{
			Assert.Equal("1001", IronSource.Agent.UserId);
			Assert.Equal(new[] { IronSourceAdUnits.OFFERWALL }, IronSource.Agent.AdUnits);
			List<string> log = CaptureLog();

			Managers.IronSource.ShowOfferwall();
			OfferwallLoadingPopup popup = Object.FindObjectOfType<OfferwallLoadingPopup>();
			Assert.True(popup.gameObject.activeSelf);
			Engine.RunFrames(1);
			// After one frame a loading spinner is the popup's first child and the popup has
			// hidden itself, the show having failed with the logged reason.
			Assert.Equal("LoadingSpinner(Clone)", popup.transform.GetChild(0).name);
			Assert.False(popup.gameObject.activeSelf);
			Assert.Contains("Offerwall show failed: 2/2-No offerwall is available", log);

			Managers.IronSource.ShowOfferwall();
			// A second show reuses the one popup and shows it again rather than making another.
			Assert.Same(popup, Object.FindObjectsOfType<OfferwallLoadingPopup>().Single());
			Assert.True(popup.gameObject.activeSelf);
		}
	}

	[Fact]
	public void MusicCrossFadesToTheNewClipAndStopAndPauseActOnTheAudibleSource()
	{
		using (TestServer server = StartGame())
		{
			AudioManager audio = Managers.Audio;
			AudioClip menu = new AudioClip { name = "menu" }, battle = new AudioClip { name = "battle" };
			audio.PlayMusic(menu);
			// The first clip starts on musicSource2 at volume 0.5.
			Assert.Equal((menu, true, 0.5f), (audio.musicSource2.clip, audio.musicSource2.isPlaying, audio.musicSource2.volume));

			audio.PlayMusic(battle);
			Engine.RunSeconds(1f);
			// One second into the cross-fade the new source is between 0.2 and 0.4, and the two
			// volumes still sum to 0.5 to three decimals.
			Assert.InRange(audio.musicSource.volume, 0.2f, 0.4f);
			Assert.Equal(0.5f, audio.musicSource.volume + audio.musicSource2.volume, 3);
			Engine.RunSeconds(1.1f);
			// By 2.1 seconds the fade is over: battle plays on musicSource at 0.5 and musicSource2
			// has stopped.
			Assert.Equal((battle, true, 0.5f), (audio.musicSource.clip, audio.musicSource.isPlaying, audio.musicSource.volume));
			Assert.False(audio.musicSource2.isPlaying);
			audio.PlayMusic(battle);
			// Asking for the clip already playing does not play it again.
			Assert.Equal(1, Engine.PlayedClips.Count(c => c == battle));

			audio.PlayMusic(menu);
			Engine.RunSeconds(2.1f);
			audio.PauseMusic();
			// After another full fade menu is the audible clip, and PauseMusic stops musicSource2.
			Assert.False(audio.musicSource2.isPlaying);
			audio.PlayMusic(battle);
			audio.StopMusic();
			// StopMusic right after a new PlayMusic leaves neither source playing.
			Assert.False(audio.musicSource.isPlaying || audio.musicSource2.isPlaying);
		}
	}

	[Fact]
	public void PausingSilencesTheMusicAndResumingFadesItBackInAfterAMoment()
	{
		using (TestServer server = StartGame())
		{
			AudioManager audio = Managers.Audio;
			audio.PlayMusic(new AudioClip());
			audio.gameObject.SendMessage("OnApplicationPause", true);
			// Pausing drops the music to 0 at once.
			Assert.Equal(0f, audio.musicSource2.volume);
			audio.gameObject.SendMessage("OnApplicationPause", false);
			Engine.RunSeconds(1.7f);
			// After resuming it stays silent through 1.7 seconds, is between 0.1 and 0.4 at 2.7
			// and is back at 0.5 by 3.9.
			Assert.Equal(0f, audio.musicSource2.volume);
			Engine.RunSeconds(1f);
			Assert.InRange(audio.musicSource2.volume, 0.1f, 0.4f);
			Engine.RunSeconds(1.2f);
			Assert.Equal(0.5f, audio.musicSource2.volume);
		}
	}

	[Fact]
	public void SoundEffectsPlayByNameOrClipAtThePlayersVolume()
	{
		using (TestServer server = StartGame())
		{
			AudioManager audio = Managers.Audio;
			AudioClip hit = new AudioClip { name = "hit" }, heal = new AudioClip { name = "Heal" }, click = new AudioClip { name = "click" };
			audio.SoundBank = new[] { hit, heal };
			audio.DefaultSound = click;
			Managers.Player.SoundSetting = 50;

			audio.PlaySound("HIT_02");
			// Setting 50 gives 0.25 here and a forced 20 gives 0.1 below; both fit setting divided
			// by 200.
			Assert.Equal((hit, 0.25f), (audio.soundfxSource.clip, audio.soundfxSource.volume));
			audio.PlaySound("heal");
			audio.PlaySound("unknown");
			// heal finds Heal, an unknown name falls back to DefaultSound, and each play is
			// counted while the source's clip stays hit.
			Assert.Equal(new[] { hit, heal, click }, Engine.PlayedClips);
			Assert.Same(hit, audio.soundfxSource.clip);

			Managers.Player.SoundSetting = -1;
			audio.PlaySound(heal);
			// A setting of -1 mutes: the clip is not played and the count stays 3.
			Assert.True(audio.SoundMuted);
			Assert.Equal(3, Engine.PlayedClips.Count);

			Managers.Player.SoundSetting = 50;
			audio.ForceSFXVolume(20);
			audio.soundfxSource.Stop();
			audio.PlaySound(hit);
			Assert.Equal(0.1f, audio.soundfxSource.volume);
		}
	}

	[Fact]
	public void AWebSpriteShowsABlankThenTheFetchedImageWhichTheCacheKeeps()
	{
		using (TestServer server = StartGame().Reply("images/badge.png", "image bytes"))
		{
			string url = server.Server.Url + "images/badge.png";
			WebLoadingSprite badge = Add<tk2dSprite>().gameObject.AddComponent<WebLoadingSprite>();
			tk2dSprite sprite = badge.GetComponent<tk2dSprite>();
			badge.SetSprite(TSprite.UI, "icon_guild", url);
			// Until the fetch ends, the sprite shows blank_pixel.
			Assert.Equal(sprite.GetSpriteIdByName("blank_pixel"), sprite.spriteId);
			Assert.True(Engine.RunUntil(() => badge.transform.childCount == 1, 2000));
			GameObject image = badge.transform.GetChild(0).gameObject;
			Assert.True(image.activeSelf);
			// The fetched image arrives as an active child with a collection of its own.
			Assert.NotNull(image.GetComponent<tk2dSprite>().Collection);

			// With the served file deleted, only a cached copy can still give the image.
			File.Delete(Path.Combine(server.Folder, "images", "badge.png"));
			WebLoadingSprite uncached = Add<tk2dSprite>().gameObject.AddComponent<WebLoadingSprite>();
			WebLoadingSprite cached = Add<tk2dSprite>().gameObject.AddComponent<WebLoadingSprite>();
			// The false argument skips the cache, so after 30 frames that sprite has no image,
			// while the cached one got it.
			uncached.SetSprite(TSprite.UI, "icon_guild", url, false);
			cached.SetSprite(TSprite.UI, "icon_guild", url);
			Assert.True(Engine.RunUntil(() => cached.transform.childCount == 1, 2000));
			Engine.RunFrames(30);
			Assert.Equal(0, uncached.transform.childCount);

			tk2dSpriteCollectionData collection = image.GetComponent<tk2dSprite>().Collection;
			badge.SetSprite(TSprite.UI, "icon_guild", null);
			Engine.RunFrames(1);
			// A null url destroys the fetched child and its collection and shows the named sprite
			// icon_guild.
			Assert.True(image == null && collection == null);
			Assert.Equal(sprite.GetSpriteIdByName("icon_guild"), sprite.spriteId);

			badge.SetSprite(TSprite.UI, "icon_guild", url);
			badge.SetSprite(TSprite.UI, "icon_home", null);
			// Asking for another sprite before the fetch ends cancels it: no child appears before
			// RunUntil gives up, and icon_home shows.
			Assert.False(Engine.RunUntil(() => badge.transform.childCount > 0, 200));
			Assert.Equal(sprite.GetSpriteIdByName("icon_home"), sprite.spriteId);
		}
	}

	[Fact]
	public void UICardIconSetterSwapsItsIconOnlyWhenItHasOne()
	{
		using (TestServer server = StartGame())
		{
			UICardIconSetter setter = Add<UICardIconSetter>();
			// With no icon set the call does nothing and doesn't throw.
			setter.SetIcon(TSprite.Card, "card_7");
			tk2dSprite icon = Add<tk2dSprite>();
			icon.GetSpriteIdByName("card_1");
			Scenes.SetField(setter, "icon", icon);
			setter.SetIcon(TSprite.Card, "card_7");
			Assert.Equal(icon.GetSpriteIdByName("card_7"), icon.spriteId);
			// The id returned for card_7 must not be 0.
			Assert.NotEqual(0, icon.spriteId);
		}
	}

	[Fact]
	public void RarityAnimationEventsShakeTheScreenAndPlayTheRaritysSound()
	{
		using (TestServer server = StartGame())
		{
			// raritySFX has three names, so rarity 1 maps to the empty name and rarity 3 to epic.
			JsonUtility.FromJsonOverwrite("{\"rarityDropWeights\":[0.5,1,2],\"raritySFX\":[\"\",\"rare\",\"epic\"]}", Managers.Card);
			AudioClip rare = new AudioClip { name = "rare" }, epic = new AudioClip { name = "epic" };
			Managers.Audio.SoundBank = new[] { rare, epic };
			Transform camera = new GameObject("Camera").transform;
			camera.position = new Vector3(0f, 0f, -10f);
			Managers.ScreenMgr.ScreenCamera = camera;
			GameObject card = Add<UIAnimationEventUtils>().gameObject;

			card.SendMessage("ShakeScreenFromRarity", 3);
			Vector3 offset = camera.position - new Vector3(0f, 0f, -10f);
			// A rarity-3 shake moves the camera by at most 2 on x and y and never on z, and it is
			// back in place within 0.35 seconds.
			Assert.True(offset != Vector3.zero && Mathf.Abs(offset.x) <= 2f && Mathf.Abs(offset.y) <= 2f && offset.z == 0f);
			Engine.RunSeconds(0.35f);
			Assert.Equal(new Vector3(0f, 0f, -10f), camera.position);

			card.SendMessage("PlayAudioClipFromRarity", 1);
			card.SendMessage("PlayAudioClipFromRarity", 3);
			card.SendMessage("PlayAudioClip", "rare");
			// Rarity 1's empty name plays nothing, so only epic and then rare are played.
			Assert.Equal(new[] { epic, rare }, Engine.PlayedClips);
		}
	}

	[Fact]
	public void TheFileLogKeepsTheEnginesLinesUpToItsLevel()
	{
		// A fresh file under the temp folder for each run.
		string file = Path.Combine(Path.GetTempPath(), "game-tests", System.Guid.NewGuid().ToString("N") + ".log");
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		try
		{
			// At Warn, warnings and errors are written and Debug.Log lines fall below the level.
			SLog.LogFileLevel = LogHelper.LogLevel.Warn;
			SLog.LogFilePath = file;
			Debug.Log("quiet line");
			Debug.LogWarning("loud line");
			Debug.LogError("bad line");
		}
		finally
		{
			// Reset in finally, so later log lines don't reach this file even when a step above
			// throws.
			SLog._logFilePath = null;
			SLog.LogFileLevel = LogHelper.LogLevel.Off;
		}
		// Read after logging is off: a session header opens the file, a warning ends with a
		// newline, an error is followed by its stack trace, and the Log line is absent.
		string text = File.ReadAllText(file);
		Assert.Contains("Begin Log Session", text);
		Assert.Contains("loud line\n", text);
		Assert.Contains("bad line   at ", text);
		Assert.DoesNotContain("quiet line", text);
	}
}
