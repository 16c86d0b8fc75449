using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the host does for every scene: runs frames, takes typed commands and prints the screen.
/// </summary>
public abstract class Scene
{
	public void Frames(int count)
	{
		// Frames stop early once the host has quit, so a count larger than what remains is
		// harmless.
		for (int i = 0; i < count && !Host.quit; i++)
			Host.Frame();
	}

	/// <summary>
	/// Runs one typed line; false when the command is not known.
	/// </summary>
	public bool Command(string line)
	{
		// Repeated spaces are dropped. An empty line and "show" run no frame and change nothing;
		// the caller prints the screen.
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0] == "show")
			return true;
		switch (words[0])
		{
			case "frames":
				// A missing count throws IndexOutOfRangeException.
				Frames(Number(words[1]));
				return true;
			case "key":
				// Escape is the only key handled; any other name makes the command unknown.
				if (words[1] != "escape")
					return false;
				Input.keysDown.Add(KeyCode.Escape);
				Frames(1);
				return true;
			case "quit":
				Host.Quit();
				return true;
		}
		return Act(words);
	}

	/// <summary>
	/// The scene's own commands.
	/// </summary>
	protected abstract bool Act(string[] words);

	public string Screen()
	{
		StringBuilder screen = new StringBuilder();
		screen.AppendLine("== frame " + Host.frameCount + ", time scale " + Time.timeScale + (AudioListener.pause ? ", sound paused" : ""));
		foreach (GameObject o in Host.Objects)
		{
			// Inactive objects are skipped before Describe is called, and an empty description
			// drops the line, so subclasses hide objects by returning "".
			string shown = o.activeInHierarchy ? Describe(o) : "";
			if (shown.Length > 0)
				screen.AppendLine("  " + o.name + shown);
		}
		return screen.ToString();
	}

	/// <summary>
	/// What the object shows: words, button state, image, sprite and place, a sound playing.
	/// </summary>
	protected virtual string Describe(GameObject o)
	{
		string shown = "";
		Text text = o.GetComponent<Text>();
		if (text != null)
			shown += " \"" + text.text + "\"";
		Image image = o.GetComponent<Image>();
		if (image != null)
			shown += (image.sprite != null ? " " + image.sprite.name : "") + (image.color.a < 1f ? " alpha " + Decimal(image.color.a) : "");
		Button button = o.GetComponent<Button>();
		if (button != null)
			shown += button.interactable ? " [clickable]" : " [greyed]";
		SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
		if (sprite != null)
		{
			Color c = sprite.material.color;
			// Every SpriteRenderer here must have a sprite. Colour is printed only when some
			// channel is below 1.
			shown += " " + sprite.sprite.name + " at (" + Decimal(o.transform.position.x) + ", " + Decimal(o.transform.position.y) + ")"
				+ (c.r < 1f || c.g < 1f || c.b < 1f ? " colour " + Decimal(c.r) + " " + Decimal(c.g) + " " + Decimal(c.b) : "");
		}
		AudioSource sound = o.GetComponent<AudioSource>();
		if (sound != null && sound.isPlaying)
			shown += " (sound playing)";
		return shown;
	}

	protected static string Decimal(float value)
	{
		// Uses two decimals with a dot in any locale; -1.8 prints as "-1.80".
		return value.ToString("0.00", CultureInfo.InvariantCulture);
	}

	protected static int Number(string word)
	{
		// Only whole numbers are accepted; "1.5" throws FormatException.
		return int.Parse(word, CultureInfo.InvariantCulture);
	}

	protected static GameObject Node(string name, GameObject parent, float x = 0f, float y = 0f, bool ui = false)
	{
		// UI nodes get their RectTransform at creation, which is how Describe tells UI from stage
		// objects.
		GameObject o = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		// Set after parenting, so x and y are relative to the parent.
		o.transform.localPosition = new Vector3(x, y, 0f);
		return o;
	}
}
