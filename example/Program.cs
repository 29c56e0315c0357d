// Runs the game on the engine stand-in, doing the engine's part and no more: it builds the loading
// scene and steps frames; when the game loads MainScene it puts the loading scene away and builds the
// main scene. Commands come on standard input, one a line: click NAME, show PAGE, wait SECONDS.
// After each one it prints what is on the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        var loadingScene = new[] { Host.Build<TipScript>().gameObject, Host.Build<LoadingScene>().gameObject, Host.Build<GameStart>().gameObject };
        Host.sceneLoading = name =>
        {
            foreach (var go in loadingScene)
                go.SetActive(false);
            Host.Build<UIManager>();
            Host.Build<MainRedPointManager>();
            new GameObject("red").transform.parent = Host.Build<LimitIcon>().transform;
        };
        Frames(0.02f);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ');
            float seconds = 0.02f;
            try
            {
                if (words[0] == "click")
                    Click(words[1]);
                else if (words[0] == "show")
                    typeof(UIManager).GetMethod("Show").MakeGenericMethod(typeof(UIBase).Assembly.GetType(words[1])).Invoke(UIManager.Instance, null);
                else if (words[0] == "wait")
                    seconds = float.Parse(words[1], CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                Console.WriteLine("? " + line + ": " + e.GetBaseException().Message);
            }
            Frames(seconds);
        }
    }

    // Frames of 0.02 s, in real time, so that the time server's answer comes in between them.
    static void Frames(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
        {
            Host.Step();
            Thread.Sleep(20);
        }
        foreach (var (go, depth) in Shown(Host.roots.Select(r => r.transform), 0))
        {
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            Toggle toggle = go.GetComponent<Toggle>();
            Console.WriteLine(new string(' ', depth * 2) + go.name
                + (text != null && text.text != "" ? " \"" + text.text + "\"" : "")
                + (image != null && image.fillAmount < 1 ? " fill " + image.fillAmount.ToString("0.00") : "")
                + (toggle != null ? (toggle.isOn ? " [on]" : " [off]") : ""));
        }
        Console.WriteLine("----");
    }

    static IEnumerable<(GameObject, int)> Shown(IEnumerable<Transform> list, int depth)
    {
        return list.Where(t => t.gameObject.activeSelf)
            .SelectMany(t => new[] { (t.gameObject, depth) }.Concat(Shown(t.Cast<Transform>(), depth + 1)));
    }

    // A player's tap: a Toggle flips, a Button clicks unless it is not interactable.
    static void Click(string name)
    {
        GameObject go = Shown(Host.roots.Select(r => r.transform), 0).Select(s => s.Item1)
            .First(g => g.name == name && (g.GetComponent<Button>() != null || g.GetComponent<Toggle>() != null));
        Toggle toggle = go.GetComponent<Toggle>();
        if (toggle != null)
            toggle.isOn = !toggle.isOn;
        else if (go.GetComponent<Button>().interactable)
            go.GetComponent<Button>().onClick.Invoke();
    }
}
