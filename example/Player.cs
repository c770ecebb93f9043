// Does the Unity player's part.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	/// <summary>
	/// Runs the game as a console loop: each input line goes through Run, and the reply is followed
	/// by the status of the active objects, until input ends.
	/// </summary>
	static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.WriteLine(Run(line) + Status());
	}

	public static void Start()
	{
		// Scene 0 is the menu with a single start button, and scene 1 is built by MainScene;
		// LoadLevel picks scenes by index, so this order matters.
		Application.scenes = new (string, Action)[] { ("Menu", () => Button("StartButton", ButtonType.Start)), ("MainScene", MainScene) };
		Application.LoadLevel(0);
	}

	// "wait SECONDS" or "OBJECT METHOD [ARGS]", as a Button's On Click would call it.
	public static string Run(string line)
	{
		// A blank line leaves no words, so words[0] throws and the catch returns that exception's
		// message.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			if (words[0] == "wait")
			{
				// Each step is one 0.1 s frame, so "wait 2.2" runs 22 frames, while "wait 0.04"
				// rounds to 0 frames and runs none.
				for (int i = (int)Math.Round(float.Parse(words[1]) * 10); i > 0; i--)
					Application.Frame(0.1f);
				return "";
			}
			// The first active object with that name in scene order wins; an inactive one, such as
			// GameOver before it is shown, cannot be reached.
			GameObject target = GameObject.scene.Find(g => g.name == words[0] && g.activeSelf);
			if (target == null)
				return "no active object " + words[0] + "\n";
			// GetMethod(name) searches public methods, inherited ones included; two public
			// overloads of the name make it throw, and the catch reports that.
			Component component = target.components.Find(c => c.GetType().GetMethod(words[1]) != null);
			if (component == null)
				return "no method " + words[1] + "\n";
			var method = component.GetType().GetMethod(words[1]);
			// The words after the method name fill its parameters in order, so "Life TakeDamage
			// 70" converts "70" to the parameter's type; extra words are ignored, and a missing
			// word throws.
			var args = method.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 2], p.ParameterType));
			object result = method.Invoke(component, args.ToArray());
			return method.ReturnType == typeof(void) ? "" : "returns " + result + "\n";
		}
		catch (Exception e)
		{
			// Invoke wraps an exception thrown by the method, so the inner message is the one that
			// gets reported.
			return (e.InnerException ?? e).Message + "\n";
		}
	}

	// The screen's stand-in.
	public static string Status()
	{
		return string.Join("  ", GameObject.scene.Where(g => g.activeSelf).Select(g => g.name + Show(g)));
	}

	static string Show(GameObject g)
	{
		Text text = g.GetComponent<Text>();
		Image image = g.GetComponent<Image>();
		Animator animator = g.GetComponent<Animator>();
		// Text takes precedence, then Image, then Animator, e.g. "Life[0.3]" for a fill of 0.3, or
		// "Character[isHappy]" when only that flag is set.
		return text != null ? "[" + text.text + " " + text.color.name + "]"
			: image != null ? "[" + image.fillAmount + "]"
			: animator != null ? "[" + string.Join(" ", new[] { "isHappy", "isAngry", "isDead" }.Where(animator.GetBool)) + "]" : "";
	}

	static void MainScene()
	{
		GameObject life = new GameObject("Life");
		Lifebar lifebar = life.AddComponent<Lifebar>();
		lifebar.totalHealt = 100;
		lifebar.myImage = life.AddComponent<Image>();
		GameObject character = new GameObject("Character");
		character.AddComponent<Animator>().SetBool("isHappy", true);
		character.AddComponent<CharacterAnimState>();
		new GameObject("Damage").AddComponent<MakeDamage>().lifeBar = lifebar;
		GameObject clock = Clock("Clock", false);
		for (int i = 1; i <= 3; i++)
		{
			GameObject alarm = Clock("Alarm" + i, true);
			alarm.AddComponent<AudioSource>();
			alarm.AddComponent<Animation>();
			alarm.AddComponent<SandAlarm>();
			alarm.GetComponent<Timer>().alrmSnd = new AudioClip { name = "alarm" };
			alarm.GetComponent<Timer>().DmgAmount = 1;
		}
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		manager.gameOverScreen = Button("GameOver", ButtonType.Reset);
		// The GameOver screen starts inactive, so Run, Status and Frame all skip it until it is
		// activated again.
		manager.gameOverScreen.SetActive(false);
		manager.DisableClock = clock;
	}

	/// <summary>
	/// The timer runs from the first frame and writes to the Text on its own object.
	/// </summary>
	static GameObject Clock(string name, bool descendant)
	{
		GameObject g = new GameObject(name);
		Timer timer = g.AddComponent<Timer>();
		timer.descendant = descendant;
		timer.isTimerRunning = true;
		timer.timerT = g.AddComponent<Text>();
		return g;
	}

	static GameObject Button(string name, ButtonType kind)
	{
		GameObject g = new GameObject(name);
		ButtonAction button = g.AddComponent<ButtonAction>();
		button.KindOfAction = kind;
		button.audClip = new AudioClip { name = "click" };
		// The AudioSource sits on the same object as the button, where Component.audio looks it
		// up.
		g.AddComponent<AudioSource>();
		return g;
	}
}
