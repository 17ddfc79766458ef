// The start: does Unity's part. Registers the GamePlay scene, starts the game, then reads commands
// from standard input, one a line, and prints the screen after each. The verbs are public methods,
// which the tests call too.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Game
{
    public Game()
    {
        Engine.Register("GamePlay", 0, GamePlayScene.Build);
        Engine.StartGame("GamePlay");
        Engine.Step();
    }

    /// <summary>The active object of that name; an animal's name finds the current level's.</summary>
    public static GameObject Find(string name)
    {
        var found = GameObject.Find(name);
        if (found == null) throw new ArgumentException("no active object " + name);
        return found;
    }

    /// <summary>Presses the active button.</summary>
    public void Click(string name)
    {
        var button = Find(name).GetComponent<Button>();
        if (button == null || !button.enabled) throw new ArgumentException(name + " is not a button");
        button.onClick.Invoke();
        Engine.Step();
    }

    /// <summary>A drag over the object's drag handlers: begun at (x1, y1), moved to (x2, y2), ended there.</summary>
    public void Drag(string name, float x1, float y1, float x2, float y2)
    {
        var target = Find(name);
        var start = new PointerEventData { position = new Vector2(x1, y1) };
        var end = new PointerEventData { position = new Vector2(x2, y2), delta = new Vector2(x2 - x1, y2 - y1) };
        foreach (var h in target.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(start);
        foreach (var h in target.GetComponents<IDragHandler>()) h.OnDrag(end);
        Engine.Step();
        foreach (var h in target.GetComponents<IEndDragHandler>()) h.OnEndDrag(end);
        Engine.Step();
    }

    /// <summary>What the crosshair is on: the animal's body, or its head; "none" for nothing.</summary>
    public void Aim(string name, bool head = false)
    {
        Engine.aim = name == "none" ? null : Find(name).GetComponents<Collider>()[head ? 1 : 0];
    }

    /// <summary>An engine message to the object: ARG is a number, or the name of the object whose
    /// collider is passed (in a Collision for the OnCollision messages).</summary>
    public void Send(string name, string message, string arg = null)
    {
        object value = arg;
        double number;
        if (arg != null && !double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
        {
            var collider = Find(arg).GetComponent<Collider>();
            value = message.StartsWith("OnCollision") ? new Collision { collider = collider } : (object)collider;
        }
        Find(name).SendMessage(message, value);
        Engine.Step();
    }

    /// <summary>Runs the player loop for that much game time (real seconds, at time scale 1).</summary>
    public void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds / Engine.frameTime); i > 0; i--) Engine.Step();
    }

    public void Run(string line)
    {
        var w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        Func<int, float> number = i => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w[0])
        {
            case "click": Click(w[1]); break;
            case "drag": Drag(w[1], number(2), number(3), number(4), number(5)); break;
            case "aim": Aim(w[1], w.Length > 2 && w[2] == "head"); break;
            case "send": Send(w[1], w[2], w.Length > 3 ? w[3] : null); break;
            case "wait": Wait(number(1)); break;
            default: throw new ArgumentException("unknown command " + w[0]);
        }
    }

    /// <summary>Every active text with its object's name, the GUI labels, and the active buttons.</summary>
    public string Screen()
    {
        var live = Engine.objects.Where(g => g.activeInHierarchy).ToArray();
        var texts = live.Select(g => g.GetComponent<Text>()).Where(t => t != null && t.enabled).Select(t => t.name + ": " + t.text);
        var labels = Engine.labels.Select(l => "label: " + l);
        var buttons = live.Where(g => g.GetComponent<Button>() != null).Select(g => g.name);
        return string.Join(Environment.NewLine, texts.Concat(labels)) + Environment.NewLine + "buttons: " + string.Join(" ", buttons);
    }

    static void Main()
    {
        var game = new Game();
        Console.WriteLine(game.Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "") continue;
            Console.WriteLine(Environment.NewLine + "> " + line);
            try { game.Run(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            Console.WriteLine(game.Screen());
        }
        PlayerPrefs.Save();
    }
}
