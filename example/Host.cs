// The start: a console program that plays the Unity engine's part for the game's scripts. It
// builds each scene (Scenes.cs), runs frames and takes one command a line on standard input;
// after each it prints the screen.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static void Main(string[] args)
    {
        // Sets number formatting for the whole run, so slider and alpha values and positions print
        // with a dot on any locale; for example, 0.5 prints as "0.50".
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        // The first argument names the opening scene, Splash by default. The screen is printed
        // only when Do accepts the command, so an unknown scene prints just its error line.
        if (Do("scene " + (args.Length > 0 ? args[0] : "Splash")))
        {
            Print();
        }
        string line;
        // Reading stops at end of input or at a line that is "quit" once trimmed. A blank line
        // reaches Do and is answered as an unknown command.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (Do(line))
            {
                Print();
            }
        }
    }

    /// <summary>
    /// Runs one command; click, key, activate and scene then run one frame. Returns false, having
    /// said why in one line, when the command or its name is unknown or the button can't be pressed.
    /// </summary>
    public static bool Do(string line)
    {
        line = line.Trim();
        // Only the first space splits, so "click More Games" gives command "click" and name "More
        // Games".
        int space = line.IndexOf(' ');
        string command = space < 0 ? line : line.Substring(0, space);
        string name = space < 0 ? "" : line.Substring(space + 1).Trim();
        GameObject obj = Named(name);
        switch (command)
        {
            case "click":
                Button button = obj == null ? null : obj.GetComponent<Button>();
                if (button == null)
                {
                    return Say("no button " + name);
                }
                // A button is refused if it or any ancestor is inactive, if it is not
                // interactable, or if the component is disabled.
                if (!obj.activeInHierarchy || !button.interactable || !button.enabled)
                {
                    return Say(name + " can't be pressed");
                }
                // The selection is set before onClick runs, so a script reading
                // currentSelectedGameObject during the click sees this button.
                EventSystem.current.currentSelectedGameObject = obj;
                button.onClick();
                break;
            case "key":
                if (name != "Escape")
                {
                    return Say("no key " + name);
                }
                // PressKey only queues the key. The frame at the end of Do makes Input.GetKeyUp
                // report it, and only for that one frame.
                Engine.PressKey(KeyCode.Escape);
                break;
            case "activate":
                if (obj == null)
                {
                    return Say("no object " + name);
                }
                obj.SetActive(true);
                break;
            case "wait":
                float seconds;
                if (!float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    return Say("wait takes seconds, not " + name);
                }
                // Divides the seconds by the 0.02 s frame and rounds to a frame count; for
                // example, "wait 1.5" runs 75 frames. Zero or negative seconds run none, and no
                // extra frame follows.
                for (int frames = (int)Math.Round(seconds / Engine.FrameTime); frames > 0; frames--)
                {
                    Engine.Frame();
                }
                return true;
            case "scene":
                if (!SceneManager.builders.ContainsKey(name))
                {
                    return Say("no scene " + name);
                }
                // LoadScene only marks the scene pending. The frame below switches to it and runs
                // Start on the new scripts in that same frame.
                SceneManager.LoadScene(name);
                break;
            default:
                return Say("unknown command " + line);
        }
        Engine.Frame();
        return true;
    }

    /// <summary>The first object of the scene with that name, shown or not.</summary>
    public static GameObject Named(string name)
    {
        // Unlike GameObject.Find, this ignores whether the object is active. The first match in
        // creation order wins, so a later object with the same name can't be reached.
        return Engine.objects.Find(o => o.name == name);
    }

    static bool Say(string answer)
    {
        Console.WriteLine(answer);
        return false;
    }

    static void Print()
    {
        Console.WriteLine("== " + SceneManager.GetActiveScene().name);
        foreach (GameObject obj in Engine.objects)
        {
            if (obj.transform.parent == null)
            {
                Print(obj, "");
            }
        }
    }

    static void Print(GameObject obj, string indent)
    {
        // An inactive object hides its whole subtree, even children that are themselves active.
        if (!obj.activeSelf)
        {
            return;
        }
        string line = indent + obj.name;
        Text text = obj.GetComponent<Text>();
        Slider slider = obj.GetComponent<Slider>();
        Button button = obj.GetComponent<Button>();
        Image image = obj.GetComponent<Image>();
        Renderer renderer = obj.GetComponent<Renderer>();
        CanvasGroup group = obj.GetComponent<CanvasGroup>();
        Vector3 position = obj.transform.position;
        if (text != null) line += " \"" + text.text + "\"";
        if (slider != null) line += " slider " + slider.value.ToString("0.00");
        if (button != null && !button.interactable) line += " (not interactable)";
        if (button != null && !button.enabled) line += " (button not enabled)";
        if (image != null && !image.enabled) line += " (image not enabled)";
        if (renderer != null && renderer.sharedMaterial != null) line += " material " + renderer.sharedMaterial.name;
        if (group != null) line += " alpha " + group.alpha.ToString("0.00");
        // A position is printed only when it is not all zero.
        if (position.x != 0 || position.y != 0 || position.z != 0) line += " at " + position;
        Console.WriteLine(line);
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Print(obj.transform.GetChild(i).gameObject, indent + "  ");
        }
    }
}
