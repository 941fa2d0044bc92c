// The car-parking scenes (LevelSelect, ParkingLevel) and the Vehicle prefab their scripts use.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        public const int ParkingLevels = 3;

        static partial void RegisterCarParking()
        {
            EngineHost.RegisterPrefab("CarParking/Vehicle", BuildVehicle);
            Register("LevelSelect", BuildLevelSelect);
            Register("ParkingLevel", BuildParkingLevel);
        }

        static GameObject Tagged(string name, Transform parent, string tag, Vector3 pos, params Type[] comps)
        {
            var go = Build.Obj(name, parent, comps);
            go.tag = tag;
            go.transform.localPosition = pos;
            return go;
        }

        static GameObject Hidden(string name, Transform parent)
        {
            var go = Build.UI(name, parent, typeof(Image));
            go.SetActive(false);
            return go;
        }

        // The car: RCC controller, Car with its dashboard button, a body collider and four corner sensors.
        static GameObject BuildVehicle()
        {
            var car = Tagged("Vehicle", null, "Player", Vector3.zero, typeof(RCC_CarControllerV3), typeof(Car), typeof(BoxCollider), typeof(HostDriver));
            car.GetComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4);
            car.GetComponent<Car>().RCC_UIDashboardButtonScript = Build.Obj("Dashboard", car.transform, typeof(RCC_UIDashboardButton)).GetComponent<RCC_UIDashboardButton>();
            for (int i = 0; i < 4; i++)
                Tagged("Sensor" + i, car.transform, "carsensor", new Vector3(i % 2 == 0 ? -0.8f : 0.8f, 0, i < 2 ? -1.8f : 1.8f));
            return car;
        }

        // Level select: one lock per level plus one past the last built level, and a loading panel with its bar.
        static void BuildLevelSelect()
        {
            var canvas = Build.UI("Canvas", null, typeof(Canvas));
            var select = Build.Obj("LevelSelect", canvas.transform, typeof(LevelSelect)).GetComponent<LevelSelect>();
            select.Locks = new GameObject[ParkingLevels + 1];
            for (int i = 0; i < select.Locks.Length; i++) select.Locks[i] = Build.UI("Lock" + (i + 1), canvas.transform, typeof(Image));
            select.loading = Hidden("Loading", canvas.transform);
            select.loadingBar = Build.UI("LoadingBar", select.loading.transform, typeof(Slider)).GetComponent<Slider>();
        }

        // A parking level: GameManager (PauseMenu), Game, the level layouts, vehicle spawn, tutorial, barricade, slow motion.
        static void BuildParkingLevel()
        {
            var canvas = Build.UI("Canvas", null, typeof(Canvas));
            var gui = Build.UI("GUI", canvas.transform);
            var pause = Build.Obj("GameManager", null, typeof(PauseMenu)).GetComponent<PauseMenu>();
            pause.PauseScreen = Hidden("PauseScreen", canvas.transform);
            pause.gui = gui;

            var game = Tagged("Game", null, "game", Vector3.zero, typeof(Game)).GetComponent<Game>();
            game.LevelNameTextUI = Build.Text("LevelName", gui.transform);
            game.FailMenu = Hidden("FailMenu", canvas.transform);
            game.WinMenu = Hidden("WinMenu", canvas.transform);
            game.gui = gui;

            var loader = Build.Obj("LevelLoader", null, typeof(LevelLoader)).GetComponent<LevelLoader>();
            loader.Levels = new GameObject[ParkingLevels];
            for (int i = 0; i < ParkingLevels; i++)
            {
                var level = loader.Levels[i] = Build.Obj("Level" + (i + 1), null);
                var bay = Tagged("Bay", level.transform, "Untagged", new Vector3(4 * i, 0, 12 + 4 * i), typeof(BoxCollider), typeof(MeshRenderer), typeof(CarParkingSpot), typeof(BayColour));
                bay.GetComponent<BoxCollider>().size = new Vector3(3, 2, 5);
                bay.GetComponent<CarParkingSpot>().ParkRenderer = bay.GetComponent<MeshRenderer>();
                Tagged("Cone", level.transform, "obstacle", new Vector3(-3, 0, 6 + 2 * i), typeof(BoxCollider));
            }

            var spawn = Build.Obj("VehicleLoader", null, typeof(VehicleLoader));
            spawn.GetComponent<VehicleLoader>().Vehicle = new[] { (GameObject)Resources.Load("CarParking/Vehicle") };

            Build.Obj("Tutorial", null, typeof(TutorialChooseControls)).GetComponent<TutorialChooseControls>().TutorialCarControlsUI = Hidden("TutorialPanel", canvas.transform);

            var barricade = Tagged("Barricade", null, "Untagged", new Vector3(0, 0, 4), typeof(Animator), typeof(BarricadeOpen), typeof(BoxCollider));
            barricade.GetComponent<BoxCollider>().isTrigger = true;

            // Escape also drives slow motion, so this developer switch starts off: `call SlowMotion timeSlowDown set_enabled true`.
            Build.Obj("SlowMotion", null, typeof(timeSlowDown)).GetComponent<timeSlowDown>().enabled = false;
        }
    }

    /// <summary>Host stand-in for driving (RCC's physics is a plain stand-in): places the car and sets its speed.</summary>
    public class HostDriver : MonoBehaviour
    {
        public void MoveTo(GameObject target) => transform.position = target.transform.position;
        public void Forward(float metres) => transform.position += transform.forward * metres;
        public void Speed(float speed) => GetComponent<RCC_CarControllerV3>().speed = speed;
    }

    /// <summary>Lets `show` print the bay's colour (its renderer's material colour).</summary>
    public class BayColour : MonoBehaviour
    {
        public Color color => GetComponent<MeshRenderer>().material.color;
    }
}
