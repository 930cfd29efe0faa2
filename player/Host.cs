// The host's commands, shared by the player and the tests: start, let time run, click a button,
// hold a pedal, swipe the home strip, and show what is on the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene("Splash");
        Engine.Frame();
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Frame();
    }

    // By name, or by number in the list that Show prints.
    public static bool Click(string button)
    {
        List<Button> buttons = Engine.All<Button>();
        Button target = int.TryParse(button, out int n)
            ? buttons.ElementAtOrDefault(n - 1)
            : buttons.Find(b => b.gameObject.name == button);
        if (!target) return false;
        target.onClick.Invoke();
        Wait(0.1f);
        return true;
    }

    // A touch on the forward (right) or backward (left) pedal for some seconds of game time.
    public static void Hold(bool forward, float seconds)
    {
        Input.touches = new[] { new Touch { position = new Vector2(forward ? Screen.width - 160 : 160, 160) } };
        Wait(seconds);
        Input.touches = new Touch[0];
        Engine.Frame();
    }

    // A swipe on the home strip: the mouse axis is dx, and the strip follows the finger by dx screens.
    public static bool Drag(float dx)
    {
        HomeScrollManager scroll = Engine.All<HomeScrollManager>().FirstOrDefault();
        if (!scroll) return false;
        Input.axes["Mouse X"] = dx;
        scroll.StartDrag();
        Vector2 at = scroll.scrollPanel.anchoredPosition;
        scroll.scrollPanel.anchoredPosition = new Vector2(at.x + dx * Screen.width, at.y);
        Engine.Frame();
        scroll.EndDrag();
        Input.axes.Remove("Mouse X");
        Wait(0.5f);
        return true;
    }

    // The loaded scenes, then every active text, slider and image, and every button, numbered,
    // with the texts and images inside it; in the home menu, the strip and the panel in view;
    // in a level, the car, the camera and the background.
    public static string Show()
    {
        StringBuilder s = new StringBuilder("scenes: " + string.Join(", ", Engine.loadedScenes) + "\n");
        foreach (GameObject g in Engine.Live().Where(g => !InButton(g.transform)))
            if (g.GetComponent<Slider>() is Slider slider) s.AppendLine("slider " + g.name + ": " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
            else if (g.GetComponent<Text>()) s.AppendLine("text " + g.name + Looks(g));
            else if (g.GetComponent<Image>() && !g.GetComponent<Button>()) s.AppendLine("image " + g.name + Looks(g));
        List<Button> buttons = Engine.All<Button>();
        for (int i = 0; i < buttons.Count; i++)
        {
            IEnumerable<string> parts = Parts(buttons[i].transform).Where(g => g.activeInHierarchy && !g.GetComponent<Button>()).Select(g => g.name + Looks(g));
            s.AppendLine("button " + (i + 1) + ": " + buttons[i].gameObject.name + Looks(buttons[i].gameObject) + (parts.Any() ? " [" + string.Join(", ", parts) + "]" : ""));
        }
        // The home strip: its x and the panel nearest the centre, the one in view.
        HomeScrollManager scroll = Engine.All<HomeScrollManager>().FirstOrDefault();
        if (scroll)
        {
            RectTransform strip = scroll.scrollPanel;
            Transform inView = Enumerable.Range(0, strip.childCount).Select(strip.GetChild)
                .OrderBy(panel => Mathf.Abs(panel.position.x - scroll.center.position.x)).First();
            s.AppendLine("strip at " + (int)Math.Round(strip.anchoredPosition.x) + ", in view: " + inView.gameObject.name);
        }
        GameObject car = SmoothCameraForCar.gameMainCar;
        if (car)
        {
            s.AppendLine("car " + car.transform.parent.gameObject.name + " at " + (Vector2)car.transform.position + ", angle " + (int)car.transform.eulerAngles.z
                + ", speed " + car.GetComponent<Rigidbody2D>().velocity.x.ToString("0.0", CultureInfo.InvariantCulture)
                + (car.GetComponent<CarController>().particleClay.isPlaying ? ", dust" : "")
                + ", engine pitch " + car.GetComponents<AudioSource>()[1].pitch.ToString("0.00", CultureInfo.InvariantCulture));
            GameObject background = GameObject.Find("Background");
            s.AppendLine("camera at " + (Vector2)Camera.main.transform.position + ", background at " + (Vector2)background.transform.position
                + ", offset " + background.GetComponent<Renderer>().material.GetTextureOffset("_MainTex"));
        }
        return s.ToString();
    }

    static bool InButton(Transform t) => t.parent && (t.parent.GetComponent<Button>() || InButton(t.parent));

    static IEnumerable<GameObject> Parts(Transform t) =>
        Enumerable.Range(0, t.childCount).Select(t.GetChild).SelectMany(c => Parts(c).Prepend(c.gameObject));

    // A text's words, or an image's sprite, material and colour other than white.
    static string Looks(GameObject g)
    {
        if (g.GetComponent<Text>() is Text text) return ": " + text.text;
        if (!(g.GetComponent<Image>() is Image image)) return "";
        Color c = image.color;
        return (image.sprite ? " " + image.sprite.name : "") + (image.material ? " (" + image.material.name + ")" : "")
            + (c.r < 1 || c.g < 1 || c.b < 1 ? " #" + string.Concat(new[] { c.r, c.g, c.b }.Select(v => ((int)Math.Round(v * 255)).ToString("x2"))) : "");
    }
}
