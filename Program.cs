// The host's part: builds the one scene that holds every script of src/, wired as a Unity scene would
// wire it, runs its frames and reads the player's commands from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene and runs the command loop; Build can be repeated, as the tests do, since it
/// resets the engine and the name table first.
/// </summary>
public static class Program
{
	// Every object by name; where names repeat, the first one made.
	public static Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

	/// <summary>
	/// Sets the active flag before any component is added, so behaviours added to an inactive
	/// object get no Awake or OnEnable until it is shown.
	/// </summary>
	static GameObject Make(string name, Component parent = null, bool active = true)
	{
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.SetActive(active);
		// TryAdd keeps the first object of a name: "Star1" is the hat's star, not the level-up
		// one, and "loginObj" is day one's.
		objects.TryAdd(name, g);
		return g;
	}

	/// <summary>
	/// On an active object, Awake and OnEnable run inside this call, before the caller sets any
	/// field; Start, on the next frame, sees the wiring.
	/// </summary>
	static T Add<T>(string name, Component parent = null, bool active = true) where T : Component, new()
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// Names run from 1, so Items&lt;Image&gt;("golds", 3, gold) makes golds1, golds2 and golds3.
	/// </summary>
	static T[] Items<T>(string name, int count, Component parent, bool active = true) where T : Component, new()
	{
		return Enumerable.Range(1, count).Select(i => Add<T>(name + i, parent, active)).ToArray();
	}

	static Sprite Art(string name)
	{
		return new Sprite { name = name };
	}

	public static void Build()
	{
		// Clears the engine's objects, behaviours, timers and frame count; stored PlayerPrefs
		// stay.
		Engine.NewScene();
		objects.Clear();
		var main = Add<FirstSceneController>("FirstSceneController").gameObject;
		main.AddComponent<QuiteGame>();
		main.AddComponent<AudioSource>();
		// Sound.Button has only Default, index 0, so this one clip serves PlayButton.
		main.AddComponent<Sound>().buttonClips = new[] { new AudioClip { name = "button" } };
		// The order matches DialogType; both dialogs start hidden.
		main.AddComponent<DialogController>().dialogs = new[] { Add<Dialog>("QuitGame", null, false), Add<Dialog>("PromoteQuit", null, false) };

		var mask = Add<ScenceMask>("ScenceMask");
		mask.top = Add<Image>("top", mask);
		mask.buttom = Add<Image>("buttom", mask);

		var worlds = Make("Worlds").transform;
		// Each world's child 0 is its SetMedal; all of them share that name, so objects holds
		// World1's.
		for (int i = 1; i <= 5; i++)
			Add<SetMedal>("SetMedal", Make("World" + i, worlds).transform);

		var signIcon = Add<IsSignIn>("IsSignIn");
		signIcon.gameObject.AddComponent<Image>();
		signIcon.isLogin = Art("isLogin");
		signIcon.noLogin = Art("noLogin");

		var signIn = Add<SignInDialog>("SignInDialog", null, false);
		signIn.DailyGifts = Make("DailyGifts", signIn).transform;
		for (int i = 1; i <= 7; i++)
		{
			var day = Add<DailyGift>("DailyGift" + i, signIn.DailyGifts);
			day.transform.localPosition = new Vector3(i, 0, 0);
			// Day i pays 10 × i, e.g. 10 on day one and 70 on day seven.
			day.goldNums = 10 * i;
			day.dailyText = Add<Text>("dailyText", day);
			day.dailyText.text = day.goldNums.ToString();
			day.loginObj = Make("loginObj", day);
		}
		signIn.loginBtn = Add<Image>("loginBtn", signIn).gameObject;
		signIn.isLogin = Art("isLogin");
		signIn.noLogin = Art("ic_close");
		signIn.dailyAnimator = Add<Animator>("dailyAnimator", signIn);
		var gold = Add<AniGold>("AniGold", signIn, false);
		signIn.aniGold = gold.gameObject;
		gold.golds = Items<Image>("golds", 3, gold).Select(c => c.transform).ToArray();
		gold.ruby = Make("ruby", Make("Panel", Make("Bar", gold, false).transform).transform).transform;

		var canvas = Add<Canvas>("Canvas");
		var expText = Add<Text>("GetExp", canvas);
		expText.text = "0";
		var exp = expText.gameObject.AddComponent<GetExp>();
		exp.expIcon = Add<Image>("expIcon", canvas);
		exp.expNum = Add<Text>("expNum", canvas);
		// color is a field in this engine, so setting .a changes the graphic in place.
		exp.expIcon.color.a = exp.expNum.color.a = 0;
		exp.iconPoint = Make("iconPoint", canvas);
		exp.iconPoint.transform.localPosition = new Vector3(-3, 5, 0);
		exp.textPoint = Make("textPoint", canvas);
		exp.textPoint.transform.localPosition = new Vector3(-2, 5, 0);
		exp.color = new Color(1, 0.8f, 0, 1);

		// WinDialog starts inactive, so HatShow's Awake and OnEnable wait until it is shown.
		var hatShow = Add<HatShow>("HatShow", Make("WinDialog", null, false).transform);
		hatShow.hat = Add<Image>("hat", hatShow, false);
		hatShow.hat.sprite = Art("hat");
		hatShow.lightStar = Add<Image>("lightStar", hatShow, false);
		hatShow.hatSprite = Art("hatSprite");
		// The level-up Star1 to Star3, made later, stay out of objects.
		Items<Image>("Star", 3, Make("Stars", hatShow).transform);

		Make("DialogOverlay");
		var howTo = Add<HowToPlayDialog>("HowToPlayDialog", null, false);
		howTo.tips = Items<Image>("tips", 3, howTo, false).Select(c => c.gameObject).ToArray();

		var levelGift = Add<LevelGiftDialog>("LevelGiftDialog", null, false);
		levelGift.levelGifts = Add<Animator>("levelGifts", levelGift).gameObject;
		levelGift.giftAnimator = Add<Animator>("gift", levelGift, false);
		levelGift.gift = levelGift.giftAnimator.gameObject;
		levelGift.goldText = Add<Text>("goldText", levelGift.giftAnimator);

		var levelUp = Add<LevelUpgradeDialog>("LevelUpgradeDialog", null, false);
		levelUp.anim = levelUp.gameObject.AddComponent<Animator>();
		levelUp.arrow = Add<Image>("arrow", levelUp);
		levelUp.oldLevel = Add<Image>("oldLevel", levelUp);
		Items<Image>("Star", 3, Make("Stars", levelUp.oldLevel).transform);
		levelUp.newLevel = Add<Image>("newLevel", levelUp);
		levelUp.close = Add<Image>("close", levelUp);
		levelUp.lights = Add<Image>("lights", levelUp, false);
		levelUp.star = Add<Image>("star", levelUp);
		levelUp.titles = Add<Image>("titles", levelUp);
		levelUp.close.color.a = levelUp.star.color.a = levelUp.titles.color.a = 0;
		levelUp.hatSprite = Art("hatSprite");
		levelUp.stars = Items<Image>("stars", 3, levelUp).Select(c => c.gameObject).ToArray();
		// point1 to point6 sit at local (1..6, 2, 0); levelUp is at the origin, so these equal
		// their world positions.
		levelUp.point = new Transform[6];
		for (int i = 0; i < 6; i++)
		{
			levelUp.point[i] = Make("point" + (i + 1), levelUp).transform;
			levelUp.point[i].localPosition = new Vector3(i + 1, 2, 0);
		}
	}

	public static void Main()
	{
		// Invariant culture lets float.Parse read "0.5" and makes Print's numbers use a dot.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Build();
		for (string line; (line = Console.ReadLine()) != null;)
		{
			var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0)
				continue;
			try
			{
				switch (w[0])
				{
					// wait S runs round(S × 60) frames, e.g. 0.5 runs 30.
					case "wait": Engine.Run(float.Parse(w[1])); break;
					// key NAME holds that key down for exactly one frame.
					case "key": Engine.Press(Enum.Parse<KeyCode>(w[1])); break;
					case "show": objects[w[1]].SetActive(true); break;
					case "click": Click(w); break;
					case "print": Print(objects[w[1]]); break;
					default: throw new ArgumentException("unknown command " + w[0]);
				}
			}
			catch (Exception e)
			{
				// Errors print one line and the loop goes on; GetBaseException unwraps the
				// TargetInvocationException that reflection adds.
				Console.WriteLine(e.GetBaseException().Message);
			}
		}
	}

	// What a button's On Click does: ARG is an integer or the name of an object whose component of the
	// parameter's type is passed.
	static void Click(string[] w)
	{
		// Takes the first behaviour, on the object or its active descendants, with a public method
		// of that name; if there is none, First throws.
		var (target, method) = objects[w[1]].transform.GetComponentsInChildren<MonoBehaviour>().Select(c => (c, c.GetType().GetMethod(w[2]))).First(p => p.Item2 != null);
		// Only the first parameter counts: int parses ARG, and any other type takes the first such
		// component under ARG, e.g. click SignInDialog IsLoginBtnPress loginBtn passes loginBtn's
		// Image.
		var type = method.GetParameters().Select(p => p.ParameterType).FirstOrDefault();
		method.Invoke(target, type == null ? null : new object[] { type == typeof(int) ? int.Parse(w[3]) : objects[w[3]].transform.GetComponentsInChildren<Component>().First(type.IsInstanceOfType) });
	}

	static void Print(GameObject root)
	{
		// Inactive children are skipped along with their subtrees, so only the root can print as
		// inactive.
		foreach (var t in root.transform.GetComponentsInChildren<Transform>())
		{
			var line = t.name + " " + t.position + (t.gameObject.activeSelf ? "" : " inactive");
			// These are compared in two-decimal form, so a scale of 1.001 prints nothing.
			if (t.localScale.ToString() != "(1, 1, 1)")
				line += " scale " + t.localScale;
			if (t.rotation.eulerAngles.ToString() != "(0, 0, 0)")
				line += " rotation " + t.rotation.eulerAngles;
			var image = t.GetComponent<Image>();
			if (image != null)
				line += $" image {image.sprite?.name} alpha {image.color.a:0.##} fill {image.fillAmount:0.##}";
			var text = t.GetComponent<Text>();
			if (text != null)
				line += $" text \"{text.text}\" alpha {text.color.a:0.##}";
			Console.WriteLine(line);
		}
	}
}
