// The host's typed commands: frames, input, Inspector-style calls, reported contacts, scenes, prefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Host
{
    public static class Commands
    {
        /// <summary>
        /// Returned by `help`, and also added to the unknown-command and bad-arguments errors so
        /// the caller sees the usage.
        /// </summary>
        public const string Help =
            "frames N | seconds S | mouse down|up|move [X Y] | click [X Y] | key down|up|press NAME | " +
            "call OBJECT COMPONENT METHOD [ARG] | set OBJECT COMPONENT FIELD VALUE | move OBJECT X Y [Z] | collide A B | trigger A B | untrigger A B | visible A | " +
            "pause true|false | load SCENE | show OBJECT | list | pref get KEY | pref set KEY VALUE | quit";

        /// <summary>
        /// Returns one reply line (or several for `list` and `show`) and never throws to the
        /// caller; each failure becomes an "error: ..." string instead.
        /// </summary>
        public static string Execute(string line)
        {
            // Runs of spaces are dropped, so "frames   5" reads the same as "frames 5"; a blank
            // line leaves the array empty, and a[0] then fails as bad arguments.
            string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // HostError carries a message written for the user; TargetInvocationException reports
            // the script's own exception from a reflected call; any other SystemException (index,
            // format, cast, null) becomes the generic usage error.
            try
            {
                switch (a[0])
                {
                    // The reply gives Time.time with two decimals in the invariant culture, for
                    // example "ok 1.25 s".
                    case "frames": EngineHost.RunFrames(int.Parse(a[1])); return "ok " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s";
                    case "seconds": EngineHost.RunSeconds(F(a[1])); return "ok " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s";
                    case "mouse": return Mouse(a);
                    // Presses with the optional position ("click 100 200" sends "mouse down 100
                    // 200"), runs a frame, then releases at the same spot and runs another frame,
                    // so down and up land in separate frames.
                    case "click": Mouse(new[] { "mouse", "down" }.Concat(a.Skip(1)).ToArray()); EngineHost.Frame(); Mouse(new[] { "mouse", "up" }); EngineHost.Frame(); return "ok";
                    case "key": return Key(a);
                    // Every word after METHOD is joined back with single spaces into one argument,
                    // so "call A B Say hello world" passes "hello world"; with exactly four words
                    // the argument is null.
                    case "call": return Call(Obj(a[1]), a[2], a[3], a.Length > 4 ? string.Join(" ", a.Skip(4)) : null);
                    case "set":
                        // Open rejects the guarded LorbetraPay members before any reflection runs;
                        // after that a public field wins over a property of the same name.
                        var comp = Open(Comp(Obj(a[1]), a[2]), a[3]);
                        FieldInfo field = comp.GetType().GetField(a[3]);
                        PropertyInfo property = comp.GetType().GetProperty(a[3]);
                        Type type = field?.FieldType ?? property?.PropertyType ?? throw new HostError("no field '" + a[3] + "' on " + a[2]);
                        // Convert.ChangeType parses in the invariant culture, so "set A B Speed
                        // 1.5" stores the float 1.5; with no VALUE words the text is empty, which
                        // a string member accepts and a number member rejects as bad arguments.
                        object value = Convert.ChangeType(string.Join(" ", a.Skip(4)), type, CultureInfo.InvariantCulture);
                        if (field != null) field.SetValue(comp, value); else property.SetValue(comp, value);
                        return "ok";
                    // Sets the world position; Z defaults to 0, so "move Hammer 1 2" gives (1, 2,
                    // 0).
                    case "move": Obj(a[1]).transform.position = new Vector3(F(a[2]), F(a[3]), a.Length > 4 ? F(a[4]) : 0); return "ok";
                    // Contact delivers the message to both objects, each one naming the other as
                    // its partner.
                    case "collide": return Contact(Obj(a[1]), Obj(a[2]), "Collision");
                    case "trigger": return Contact(Obj(a[1]), Obj(a[2]), "TriggerEnter");
                    case "untrigger": return Contact(Obj(a[1]), Obj(a[2]), "TriggerExit");
                    // Only the named object receives OnBecameVisible; its children and other
                    // objects do not.
                    case "visible": Obj(a[1]).SendEngineMessage("OnBecameVisible", null); return "ok";
                    case "pause":
                        // The flag goes to every scene object; bool.Parse takes "true" or "True",
                        // and any other word fails as bad arguments.
                        foreach (var go in EngineHost.AllSceneObjects()) go.SendEngineMessage("OnApplicationPause", bool.Parse(a[1]));
                        return "ok";
                    // One frame runs right after the load, before the reply, so the new scene has
                    // already had a frame when the next command arrives.
                    case "load": EngineHost.LoadSceneNow(a[1]); EngineHost.Frame(); return "scene " + a[1] + " loaded";
                    case "show": return Show(Obj(a[1]));
                    // Only root objects are listed at the top level; Tree walks each one's
                    // children.
                    case "list": return string.Join("\n", EngineHost.AllSceneObjects().Where(g => g.transform.parent == null).Select(g => Tree(g, "")));
                    case "pref": return Pref(a);
                    case "help": return Help;
                }
                // Verbs that match no case end up here, including ones the Help text does not
                // list.
                return "error: unknown command '" + a[0] + "' (" + Help + ")";
            }
            catch (HostError e) { return "error: " + e.Message; }
            catch (TargetInvocationException e) { return "error: " + e.InnerException; }
            catch (SystemException) { return "error: bad arguments (" + Help + ")"; }
        }

        /// <summary>
        /// Private, so these user-facing messages come only from this class.
        /// </summary>
        class HostError : Exception { public HostError(string m) : base(m) { } }

        /// <summary>
        /// Parses in the invariant culture, so "1.5" works on any machine locale while "1,5" fails.
        /// </summary>
        static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        /// <summary>
        /// Throws HostError instead of returning null, so every command that names a missing object
        /// reports that name.
        /// </summary>
        public static GameObject Obj(string name)
        {
            GameObject go = EngineHost.FindAny(name);
            if (go == null) throw new HostError("no object '" + name + "'");
            return go;
        }

        static string Mouse(string[] a)
        {
            // The position changes only when both X and Y are given; "mouse down" alone presses at
            // the last position set, and Z is always 0.
            if (a.Length >= 4) EngineHost.SetMousePosition(new Vector3(F(a[2]), F(a[3]), 0));
            // Only button 0 is driven; "move" changes the position alone, and any other word
            // errors out after a position given with it is already applied.
            if (a[1] == "down") EngineHost.SetMouseButton(0, true);
            else if (a[1] == "up") EngineHost.SetMouseButton(0, false);
            else if (a[1] != "move") throw new HostError("mouse down|up|move");
            return "ok";
        }

        static string Key(string[] a)
        {
            // Matching ignores case, so "key press space" finds KeyCode.Space.
            if (!Enum.TryParse(a[2], true, out KeyCode key)) throw new HostError("no key '" + a[2] + "'");
            // "press" holds the key for one frame and releases it on the next; every other word
            // except "down", not only "up", releases the key without running a frame.
            if (a[1] == "press") { EngineHost.SetKey(key, true); EngineHost.Frame(); EngineHost.SetKey(key, false); EngineHost.Frame(); }
            else EngineHost.SetKey(key, a[1] == "down");
            return "ok";
        }

        static Component Comp(GameObject go, string type)
        {
            // Matches either the short or the full type name and takes the first such component;
            // Transform is included in the search.
            Component c = go.GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == type || x.GetType().FullName == type);
            if (c == null) throw new HostError("no component '" + type + "' on '" + go.name + "'");
            return c;
        }

        /// <summary>The pay bridge's purchase check stays in force: nobody types the Java side's answers or the review-package and bought flags.</summary>
        static Component Open(Component c, string member) => c is LorbetraPay && (member.StartsWith("javaToU3d_") || member == "isShenHeBao" || member == "isBuy") ? throw new HostError("'" + member + "' is the pay SDK's to set, not typed") : c;

        /// <summary>Calls a method as an Inspector-wired button would; ARG is an int, a float, an object name, or a string.</summary>
        public static string Call(GameObject go, string type, string method, string arg)
        {
            // Open checks the method name as well, so guarded LorbetraPay members cannot be called
            // either.
            Component c = Open(Comp(go, type), method);
            // Looks first for a public method with exactly one parameter when an ARG is given, or
            // none when it is not; failing that, any public method whose parameters are all
            // optional, so Foo(int x = 3) called with no ARG gets 3; where overloads tie, the
            // first one reflection lists wins.
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1))
                ?? c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().All(p => p.IsOptional));
            if (m == null) throw new HostError("no method '" + method + "' on " + type);
            // Every parameter is built from the same ARG text, and with no ARG each one takes its
            // declared default.
            object[] args = m.GetParameters().Select(p => Arg(p.ParameterType, arg, p)).ToArray();
            // Static methods are invoked with a null target; the component is used only for
            // instance methods.
            object r = m.Invoke(m.IsStatic ? null : c, args);
            // A method with a return value replies "= " followed by the value, for example "= 42";
            // a null result leaves just "= ".
            return m.ReturnType == typeof(void) ? "ok" : "= " + r;
        }

        static object Arg(Type t, string arg, ParameterInfo p)
        {
            // Reached without an ARG only through the all-optional fallback, so DefaultValue is a
            // real declared default.
            if (arg == null) return p.DefaultValue;
            if (t == typeof(int)) return int.Parse(arg);
            if (t == typeof(float)) return F(arg);
            if (t == typeof(bool)) return bool.Parse(arg);
            if (t == typeof(GameObject)) return Obj(arg);
            // A component parameter uses ARG as an object name and passes that object's component
            // of the parameter type, which is null if it has none; any other type receives the raw
            // string.
            if (typeof(Component).IsAssignableFrom(t)) return Obj(arg).GetComponent(t);
            return arg;
        }

        static string Contact(GameObject a, GameObject b, string kind)
        {
            EngineHost.RunStarts();
            // If either side has a Collider2D, both sides get the 2D messages, even a side that
            // only has a 3D collider.
            bool twoD = a.GetComponent<Collider2D>() != null || b.GetComponent<Collider2D>() != null;
            // The first named object receives its message first, then the second, each with the
            // other as its partner.
            Deliver(a, b, kind, twoD);
            Deliver(b, a, kind, twoD);
            return "ok";
        }

        static void Deliver(GameObject self, GameObject other, string kind, bool twoD)
        {
            // For a 2D collision, collider is the partner's solid collider and otherCollider is
            // the receiver's own; rigidbody is null when the partner has no Rigidbody2D. "trigger
            // Hammer Wall" sends Hammer an OnTriggerEnter2D carrying Wall's first Collider2D.
            if (twoD)
            {
                Collider2D theirs = other.GetComponent<Collider2D>();
                // kind "Collision" becomes OnCollisionEnter2D, while "TriggerEnter" and
                // "TriggerExit" become OnTriggerEnter2D and OnTriggerExit2D.
                if (kind == "Collision")
                    self.SendEngineMessage("OnCollisionEnter2D", new Collision2D { collider = Solid(other), otherCollider = Solid(self), gameObject = other, rigidbody = other.GetComponent<Rigidbody2D>() });
                else
                    self.SendEngineMessage("On" + kind + "2D", theirs);
            }
            else if (kind == "Collision")
                self.SendEngineMessage("OnCollisionEnter", new Collision { gameObject = other, collider = other.GetComponent<Collider>() });
            else
                self.SendEngineMessage("On" + kind, other.GetComponent<Collider>());
        }

        /// <summary>The collider a contact touches, as physics reports it: the first Collider2D that is not a trigger.</summary>
        static Collider2D Solid(GameObject g) => g.GetComponents<Collider2D>().FirstOrDefault(c => !c.isTrigger) ?? g.GetComponent<Collider2D>();

        /// <summary>
        /// Prints a header with both active flags and the world position, then one line per
        /// component (Transform skipped) with its public instance fields and any of a fixed list of
        /// common properties it has.
        /// </summary>
        static string Show(GameObject go)
        {
            var sb = new StringBuilder();
            sb.Append(go.name + " active=" + go.activeSelf + " inHierarchy=" + go.activeInHierarchy + " position=" + go.transform.position);
            foreach (var c in go.GetComponents<Component>())
            {
                if (c is Transform) continue;
                sb.Append("\n  " + c.GetType().Name);
                foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    object v = f.GetValue(c);
                    sb.Append(" " + f.Name + "=" + Value(v));
                }
                foreach (var name in new[] { "text", "color", "enabled", "isPlaying", "interactable", "value", "sprite" })
                {
                    var p = c.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
                    // Indexed properties are skipped because they cannot be read without
                    // arguments; a getter that throws shows up as the TargetInvocationException
                    // error.
                    if (p != null && p.GetIndexParameters().Length == 0) sb.Append(" " + name + "=" + Value(p.GetValue(c)));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// A Unity object prints its name, and a destroyed one prints "null" through Unity's bool
        /// test; a collection prints at most its first 24 items, each formatted recursively; a
        /// string is kept whole and not treated as a collection of chars.
        /// </summary>
        static string Value(object v)
        {
            if (v is UnityEngine.Object o) return o ? o.name : "null";
            if (v is System.Collections.IEnumerable e && !(v is string)) return "[" + string.Join(",", e.Cast<object>().Take(24).Select(Value)) + "]";
            return v == null ? "null" : Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Indents two spaces per level of depth and marks an object "(inactive)" only when its own
        /// flag is off.
        /// </summary>
        static string Tree(GameObject g, string indent)
        {
            var sb = new StringBuilder(indent + g.name + (g.activeSelf ? "" : " (inactive)"));
            for (int i = 0; i < g.transform.childCount; i++)
                sb.Append("\n" + Tree(g.transform.GetChild(i).gameObject, indent + "  "));
            return sb.ToString();
        }

        static string Pref(string[] a)
        {
            // A missing key prints "(unset)"; otherwise a string read with a null default comes
            // first, then a float read with a NaN default, and the int is read only when that
            // float comes back NaN.
            if (a[1] == "get")
                return a[2] + " = " + (PlayerPrefs.HasKey(a[2]) ? PlayerPrefs.GetString(a[2], null) ?? (float.IsNaN(PlayerPrefs.GetFloat(a[2], float.NaN)) ? PlayerPrefs.GetInt(a[2]).ToString() : PlayerPrefs.GetFloat(a[2]).ToString(CultureInfo.InvariantCulture)) : "(unset)");
            // Any word other than "get" takes this set path, and every word after KEY is joined
            // back into the value.
            string v = string.Join(" ", a.Skip(3));
            // A quoted value is stored as a string with its quotes removed, so "\"42\"" keeps the
            // text 42; otherwise "3" is stored as an int, "2.5" as a float, and anything else,
            // including an empty value, as a string.
            if (v.Length > 1 && v[0] == '"' && v[^1] == '"') PlayerPrefs.SetString(a[2], v.Substring(1, v.Length - 2));
            else if (int.TryParse(v, out int i)) PlayerPrefs.SetInt(a[2], i);
            else if (float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) PlayerPrefs.SetFloat(a[2], f);
            else PlayerPrefs.SetString(a[2], v);
            return "ok";
        }
    }
}
