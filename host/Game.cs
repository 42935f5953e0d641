// The host's part of the Unity player: it registers the game's scenes, loads the first one and
// carries out the player's typed commands (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    public static class Game
    {
        /// <summary>
        /// Scene indices run from 0 to 4. Scenes 3 and 4 share one builder and differ only in the
        /// name passed to it.
        /// </summary>
        public static void RegisterScenes()
        {
            Engine.RegisterScene(0, "preloading", BootScene.Build);
            Engine.RegisterScene(1, "main_menu", MenuScene.Build);
            Engine.RegisterScene(2, "level", LevelScene.Build);
            Engine.RegisterScene(3, "weapon_selection", () => MenuScene.BuildWeaponTest("weapon_selection"));
            Engine.RegisterScene(4, "test_weapon_selection", () => MenuScene.BuildWeaponTest("test_weapon_selection"));
        }

        /// <summary>Starts the player: a fresh engine with the first scene loaded.</summary>
        public static void Start()
        {
            // The engine is reset before scenes are registered, so the scene table starts empty.
            // After loading scene 0, one frame is stepped so that the scene's startup runs before
            // the first command.
            Engine.Reset();
            RegisterScenes();
            SceneManager.LoadScene(0);
            Engine.Frame();
        }

        /// <summary>
        /// The invariant culture makes "0.5" parse with a dot whatever the machine's locale is.
        /// </summary>
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>Carries out one typed command; an unknown object or method prints one error line.</summary>
        public static void Do(string line)
        {
            // Empty entries are dropped, so repeated spaces do not create extra words. A blank
            // line does nothing.
            var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return;
            try
            {
                // A missing word raises IndexOutOfRangeException and a bad number raises
                // FormatException. Both are caught below and printed as one error line. For
                // example, "tap x" has no method word.
                switch (w[0])
                {
                    // tap, press and click each step one frame after acting. hold, drag and wait
                    // advance time themselves.
                    case "tap": Tap(w[1], w[2], w.Skip(3).ToArray()); Engine.Frame(); break;
                    // The remaining words are joined back with single spaces, so a button label
                    // that contains spaces can be pressed.
                    case "press": GUI.Press(string.Join(" ", w.Skip(1))); Engine.Frame(); break;
                    case "hold": Hold(w[1], float.Parse(w[2], Inv)); break;
                    case "aim": Aim(w[1]); break;
                    case "click": Input.Click(ScreenPoint(w[1])); Engine.Frame(); break;
                    case "drag": Drag(w[1], float.Parse(w[2], Inv), float.Parse(w[3], Inv)); break;
                    case "wait": Engine.Run(float.Parse(w[1], Inv)); break;
                    case "show": Show(); break;
                    case "prefs": foreach (var p in PlayerPrefs.All.OrderBy(p => p.Key)) Console.WriteLine(p.Key + " = " + Convert.ToString(p.Value, Inv)); break;
                    case "quit": Application.Quit(); break;
                    default: throw new ArgumentException("unknown command '" + w[0] + "'");
                }
            }
            catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
            {
                // Only these three exception types become an error line; any other exception
                // propagates. Find, Tap and Enum.Parse report bad names as ArgumentException, so
                // those land here too.
                Console.WriteLine("error: " + e.Message);
            }
        }

        /// <summary>
        /// A null result becomes an ArgumentException, so the typed command prints an error line
        /// instead of failing later on a null object.
        /// </summary>
        static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object '" + name + "'");

        /// <summary>Calls the named method, a parsed value for each parameter, on a component of the
        /// object; purchase_succeeded's methods are the store's answers, not buttons.</summary>
        static void Tap(string objectName, string method, string[] values)
        {
            // Components are tried in their order on the object. The first public instance method
            // with the right name and parameter count wins, and later components are not tried.
            var go = Find(objectName);
            foreach (var c in go.GetComponents<MonoBehaviour>().Where(c => !(c is purchase_succeeded)))
            {
                var m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == values.Length);
                if (m == null) continue;
                // Each typed value is converted to its parameter's type; for example, "3" for an
                // int parameter becomes 3. A conversion failure here happens before the call.
                var args = m.GetParameters().Select((p, i) => Parse(values[i], p.ParameterType)).ToArray();
                // An exception thrown inside the called method is logged as its inner exception,
                // and the command still counts as done.
                try { m.Invoke(c, args); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                return;
            }
            throw new ArgumentException("no method '" + method + "' on '" + objectName + "'");
        }

        /// <summary>
        /// A GameObject parameter takes an active object's name. An enum takes a member name,
        /// matched by case. Any other type goes through Convert.ChangeType with the invariant
        /// culture.
        /// </summary>
        static object Parse(string arg, Type type)
        {
            if (type == typeof(GameObject)) return Find(arg);
            if (type.IsEnum) return Enum.Parse(type, arg);
            return Convert.ChangeType(arg, type, Inv);
        }

        static Vector3 Centre(GameObject target)
        {
            var collider = target.GetComponent<Collider>();
            // A collider's bounds centre is used when there is one, so tall objects are aimed at
            // their middle instead of their pivot.
            return collider != null ? collider.bounds.center : target.transform.position;
        }

        /// <summary>Where the object's centre shows on the screen; off the screen, the screen's edge
        /// on the way to it from the middle.</summary>
        static Vector3 ScreenPoint(string objectName)
        {
            var cam = Camera.main ?? throw new ArgumentException("no camera in this scene");
            // x and y are the camera-space offsets divided by the half-angle tangent, and x is
            // also divided by the aspect ratio. The depth is the forward distance, but never less
            // than the larger of |x| and |y|, so x / depth and y / depth stay within -1 to 1. For
            // example, at 800x600 with a field of view of 90: a target 10 ahead and 10 right gives
            // x = 7.5 and depth 10, so its screen x is 700. The same target only 1 ahead gives
            // depth 7.5, so its screen x is 800, the right edge.
            var to = Centre(Find(objectName)) - cam.transform.position;
            float tan = (float)Math.Tan(cam.fieldOfView * Mathf.Deg2Rad / 2);
            float x = Vector3.Dot(to, cam.transform.right) / (tan * Screen.width / Screen.height), y = Vector3.Dot(to, cam.transform.up) / tan;
            float depth = Math.Max(Vector3.Dot(to, cam.transform.forward), Math.Max(Math.Abs(x), Math.Abs(y)));
            return new Vector3((1 + x / depth) * Screen.width / 2, (1 + y / depth) * Screen.height / 2);
        }

        static void Hold(string objectName, float seconds)
        {
            // The object must carry a Selectable. Its held flag stays true for the whole of the
            // simulated time and is then cleared.
            var button = Find(objectName).GetComponent<Selectable>() ?? throw new ArgumentException("'" + objectName + "' is not a button");
            button.held = true;
            Engine.Run(seconds);
            button.held = false;
        }

        /// <summary>Turns the Player so that the screen centre points at the object.</summary>
        public static void Aim(string objectName)
        {
            // The rotation points from the camera's position, not the player's, to the target's
            // centre. It is applied to the Player object, which carries the camera.
            var point = Centre(Find(objectName));
            var player = GameObject.FindGameObjectWithTag("Player") ?? throw new ArgumentException("no Player in this scene");
            player.transform.rotation = Quaternion.LookRotation(point - Camera.main.transform.position);
        }

        /// <summary>A finger put down at the screen centre on the object (its pointer-down handlers
        /// told; "screen" for none), moved by (dx, dy) pixels and lifted, a frame each.</summary>
        static void Drag(string objectName, float dx, float dy)
        {
            // The touch always starts at the screen centre, not where the object shows. Only
            // components that implement IPointerDownHandler are told, and only at the first frame.
            // "screen" sends the touch to no handler.
            var start = new Vector2(Screen.width / 2f, Screen.height / 2f);
            var handlers = objectName == "screen" ? new IPointerDownHandler[0] : Find(objectName).GetComponents<MonoBehaviour>().OfType<IPointerDownHandler>().ToArray();
            Input.SetTouch(0, start, TouchPhase.Began);
            foreach (var h in handlers) h.OnPointerDown(new PointerEventData { position = start });
            Engine.Frame();
            Input.SetTouch(0, start + new Vector2(dx, dy), TouchPhase.Moved);
            Engine.Frame();
            Input.SetTouch(0, start + new Vector2(dx, dy), TouchPhase.Ended);
            Engine.Frame();
        }

        static void Show()
        {
            Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
            // Enabled texts print their text with newlines escaped. Filled images print their fill
            // to two places. Other images print only when their alpha is below 1, so opaque plain
            // images are left out.
            foreach (var go in UnityEngine.Object.FindObjectsOfType(typeof(Graphic)).Cast<Graphic>().Where(g => g.enabled))
            {
                if (go is Text t) Console.WriteLine("  " + Path(go.transform) + ": \"" + t.text.Replace("\n", "\\n") + "\"");
                else if (go is Image i && i.type == Image.Type.Filled) Console.WriteLine("  " + Path(go.transform) + ": fill " + i.fillAmount.ToString("0.00", Inv));
                else if (go is Image && go.color.a < 1) Console.WriteLine("  " + Path(go.transform) + ": alpha " + go.color.a.ToString("0.00", Inv));
            }
            Console.WriteLine("sounds: " + string.Join(", ", AudioSource.Heard));
            // The list is cleared after printing, so each show lists only the sounds heard since
            // the previous show.
            AudioSource.Heard.Clear();
            // Only enabled, looping, playing sources count as music; a muted one is still listed,
            // marked as muted.
            var music = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>().Where(a => a.enabled && a.loop && a.isPlaying);
            Console.WriteLine("music: " + string.Join(", ", music.Select(a => a.clip.name + (a.mute ? " (muted)" : ""))));
            var panels = Build.Panels.Where(p => p != null).ToList();
            // activeInHierarchy is used, so a panel whose own flag is on but whose parent is off
            // is listed as off.
            Console.WriteLine("panels on: " + string.Join(", ", panels.Where(p => p.activeInHierarchy).Select(p => p.name)));
            Console.WriteLine("panels off: " + string.Join(", ", panels.Where(p => !p.activeInHierarchy).Select(p => p.name)));
            Console.WriteLine("buttons: " + string.Join(", ", GUI.Drawn));
        }

        /// <summary>
        /// The path is built recursively from the root, giving something like
        /// "Canvas/ingame_panel/health_bar".
        /// </summary>
        static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }
}
