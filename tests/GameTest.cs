using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh as the player does, and drives it through the same commands.
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Start();
        HomeScrollManager.minPanelNum = 0;
    }

    protected static DataPreferance Prefs => DataPreferance.instance;
    protected static string Active => SceneManager.GetActiveScene().name;
    protected static bool Loaded(string scene) => Engine.loadedScenes.Contains(scene);
    protected static bool Printed(string line) => Engine.output.Contains(line);
    protected static T Find<T>() => Engine.All<T>().FirstOrDefault();
    protected static string Text(string name) => Engine.All<Text>().Find(t => t.gameObject.name == name)?.text;
    protected static GameObject Car => SmoothCameraForCar.gameMainCar;

    // Past the splash to the home menu; prefs set there are shown once the menu is opened again.
    protected static void Home(System.Action prefs = null)
    {
        Host.Wait(2.2f);
        if (prefs == null) return;
        prefs();
        SceneManager.LoadScene("MainMenuHome");
        Host.Wait(0.1f);
    }

    protected static ButtonHomeLevels Tile(int level) => Engine.All<ButtonHomeLevels>().Find(t => t.TextLevelNumber.text == level + "");

    // Opens an open level from its home tile, through the loading screen.
    protected static void OpenLevel(int level)
    {
        Tile(level).GetComponent<Button>().onClick.Invoke();
        Host.Wait(1.3f);
    }

    protected static void MoveCar(float x) => Car.transform.position = new Vector3(x, 1, 1);
}
