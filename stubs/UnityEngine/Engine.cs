// Stand-in for the Unity player loop, scene loading, Instantiate and coroutines, plus the
// stand-in-only calls that the example and the tests use in place of the editor and a device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public int Frame;
            public double At;
        }

        static List<GameObject> Live = new List<GameObject>();
        static HashSet<GameObject> Kept = new HashSet<GameObject>();
        static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        static List<Routine> Routines = new List<Routine>();
        static List<Action> Deferred = new List<Action>();
        static Dictionary<(Type, string, int), MethodInfo> Methods = new Dictionary<(Type, string, int), MethodInfo>();
        static string Pending;
        static bool Building;
        static int FrameCount;
        static double Clock, FixedClock;
        internal static string ActiveScene = "";

        #region[Stand-in-only calls]
        /// <summary>
        /// Forgets every object, scene, coroutine and input, and reads PlayerPrefs from _DataPath.
        /// </summary>
        public static void Reset(string _DataPath)
        {
            foreach (GameObject obj in Live)
            {
                obj.live = false;
            }
            Live.Clear();
            Kept.Clear();
            Scenes.Clear();
            Routines.Clear();
            Deferred.Clear();
            Pending = null;
            ActiveScene = "";
            FrameCount = 0;
            Clock = FixedClock = 0;
            Input.down = false;
            Application.persistentDataPath = _DataPath;
            Application.platform = RuntimePlatform.Android;
            PlayerPrefs.Load();
        }

        // What Build Settings did: a scene by name, built by code.
        public static void AddScene(string _Name, Action _Build)
        {
            Scenes[_Name] = _Build;
        }

        // Takes an object out of the scene, so that it serves only as a prefab.
        public static GameObject Prefab(GameObject _Obj)
        {
            _Obj.live = false;
            Live.Remove(_Obj);
            foreach (Transform child in _Obj.transform.children)
            {
                Prefab(child.gameObject);
            }
            return _Obj;
        }

        // One frame of 1/60 s.
        public static void Step()
        {
            if (Pending != null)
            {
                LoadNow();
            }
            FrameCount++;
            Clock += 1.0 / 60;
            Time.deltaTime = 1f / 60;
            Action[] deferred = Deferred.ToArray();
            Deferred.Clear();
            foreach (Action later in deferred)
            {
                later();
            }
            foreach (Component c in Behaviours(false))
            {
                if (c.awoken && !c.started && Runs(c))
                {
                    c.started = true;
                    Call(c, "Start");
                }
            }
            while (FixedClock + 0.02 <= Clock + 1e-6)
            {
                FixedClock += 0.02;
                Time.deltaTime = 0.02f;
                Each("FixedUpdate");
            }
            Time.deltaTime = 1f / 60;
            // No LateUpdate follows, unlike Unity, which sends it to every running behaviour after
            // Update.
            Each("Update");
            foreach (Routine r in Routines.ToArray())
            {
                // Only destruction stops a routine: one whose object is merely deactivated keeps
                // running, where Unity stops the coroutines of an object set inactive.
                if (!r.Owner.gameObject.live)
                {
                    Routines.Remove(r);
                }
                else if (FrameCount >= r.Frame && Clock + 1e-6 >= r.At && !Advance(r))
                {
                    Routines.Remove(r);
                }
            }
            Input.down = false;
        }

        public static void Run(float _Seconds)
        {
            for (int i = 0; i < Math.Round(_Seconds * 60); i++)
            {
                Step();
            }
        }

        // A touch at screen pixels during the next frame.
        public static void Tap(float _X, float _Y)
        {
            Input.mousePosition = new Vector3(_X, _Y, 0);
            Input.down = true;
        }

        /// <summary>
        /// A UI click on the _N-th live active object called _Name; false when there is none.
        /// </summary>
        public static bool Click(string _Name, int _N = 0)
        {
            GameObject obj = Named(_Name, _N);
            if (obj == null)
            {
                return false;
            }
            Button btn = obj.GetComponent<Button>();
            if (btn != null && btn.interactable)
            {
                btn.onClick.Invoke();
            }
            Toggle toggle = obj.GetComponent<Toggle>();
            if (toggle != null)
            {
                toggle.isOn = true;
            }
            foreach (Component c in obj.components.ToArray())
            {
                if (c is IPointerClickHandler handler)
                {
                    handler.OnPointerClick(new PointerEventData());
                }
            }
            return true;
        }

        /// <summary>
        /// What the screen shows: the scene, then a line for each active object with a text, a
        /// sprite, a slider or a disabled button.
        /// </summary>
        public static string Describe()
        {
            StringBuilder sb = new StringBuilder("Scene: " + ActiveScene + "\n");
            foreach (GameObject obj in Live)
            {
                if (!obj.activeInHierarchy)
                {
                    continue;
                }
                List<string> parts = new List<string>();
                foreach (Component c in obj.components)
                {
                    if (c is Text text && text.enabled)
                    {
                        parts.Add("\"" + text.text + "\"");
                    }
                    else if (c is TextMesh mesh)
                    {
                        parts.Add("\"" + mesh.text + "\"");
                    }
                    else if (c is Image img && img.enabled && img.fillAmount > 0)
                    {
                        parts.Add(img.sprite == null ? "image" : img.sprite.name);
                    }
                    else if (c is SpriteRenderer sr)
                    {
                        parts.Add((sr.sprite == null ? "no sprite" : sr.sprite.name) + (sr.flipX ? " flipped" : ""));
                    }
                    else if (c is Slider slider)
                    {
                        parts.Add("slider " + slider.value.ToString("0.00"));
                    }
                    else if (c is Button btn && !btn.interactable)
                    {
                        parts.Add("disabled");
                    }
                }
                if (parts.Count > 0)
                {
                    sb.Append(obj.name + ": " + string.Join(", ", parts) + "\n");
                }
            }
            return sb.ToString();
        }
        #endregion

        #region[What the engine does]
        internal static void Register(GameObject _Obj)
        {
            _Obj.live = true;
            Live.Add(_Obj);
        }

        internal static void Keep(GameObject _Obj)
        {
            Kept.Add(_Obj);
        }

        // For the SDK stand-ins: what a device answers later, at the start of the next frame.
        internal static void Later(Action _Answer)
        {
            Deferred.Add(_Answer);
        }

        internal static void LoadScene(string _Name)
        {
            Pending = _Name;
        }

        // Every object not kept is destroyed (its coroutines stop), then the scene is built and
        // woken: all objects first, then Awake on every component of an active object.
        static void LoadNow()
        {
            foreach (GameObject obj in Live)
            {
                Transform root = obj.transform;
                while (root.parent != null)
                {
                    root = root.parent;
                }
                // Objects dropped here get no OnDestroy message, which Unity sends to each
                // destroyed behaviour.
                obj.live = Kept.Contains(root.gameObject);
            }
            Live.RemoveAll(obj => !obj.live);
            ActiveScene = Pending;
            Pending = null;
            Building = true;
            // A name never given to AddScene throws KeyNotFoundException here, where Unity logs an
            // error and does not load a scene.
            Scenes[ActiveScene]();
            Building = false;
            foreach (GameObject obj in Live.ToArray())
            {
                AwakeTree(obj);
            }
            // The app has just started: it is not paused and has the focus.
            if (FrameCount == 0)
            {
                foreach (Component c in Behaviours(false))
                {
                    Call(c, "OnApplicationPause", false);
                    Call(c, "OnApplicationFocus", true);
                }
            }
        }

        internal static void AwakeTree(GameObject _Obj)
        {
            if (Building || !_Obj.live || !_Obj.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in _Obj.components.ToArray())
            {
                if (!c.awoken)
                {
                    c.awoken = true;
                    // Only Awake is sent; OnEnable, which Unity sends just after Awake to an
                    // enabled behaviour and on each later activation, is never called here, nor is
                    // OnDisable.
                    Call(c, "Awake");
                }
            }
            foreach (Transform child in _Obj.transform.children.ToArray())
            {
                AwakeTree(child.gameObject);
            }
        }

        static bool Runs(Component _C)
        {
            return _C.gameObject.live && _C.gameObject.activeInHierarchy && ((Behaviour)_C).enabled;
        }

        static List<Component> Behaviours(bool _Started)
        {
            List<Component> list = new List<Component>();
            foreach (GameObject obj in Live)
            {
                foreach (Component c in obj.components)
                {
                    if (c is MonoBehaviour && (!_Started || c.started))
                    {
                        list.Add(c);
                    }
                }
            }
            return list;
        }

        static void Each(string _Method)
        {
            foreach (Component c in Behaviours(true))
            {
                if (Runs(c))
                {
                    Call(c, _Method);
                }
            }
        }

        internal static T Find<T>() where T : Object
        {
            foreach (GameObject obj in Live)
            {
                if (obj.activeInHierarchy)
                {
                    T c = obj.GetComponent<T>();
                    if (c != null)
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        internal static GameObject Named(string _Name, int _N)
        {
            foreach (GameObject obj in Live)
            {
                if (obj.name == _Name && obj.activeInHierarchy && _N-- == 0)
                {
                    return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// Sends a message by reflection, public or private, as Unity does; an exception is
        /// logged and the game goes on.
        /// </summary>
        internal static void Call(object _Target, string _Method, params object[] _Args)
        {
            var key = (_Target.GetType(), _Method, _Args.Length);
            if (!Methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = _Target.GetType(); t != null && method == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == _Method && m.GetParameters().Length == _Args.Length)
                        {
                            method = m;
                        }
                    }
                }
                Methods[key] = method;
            }
            try
            {
                method?.Invoke(_Target, _Args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        internal static void StartCoroutine(MonoBehaviour _Owner, IEnumerator _Body)
        {
            Routine r = new Routine { Owner = _Owner, Body = _Body };
            if (Advance(r))
            {
                Routines.Add(r);
            }
        }

        // Runs to the next yield: null or a WWW waits a frame, WaitForSeconds simulated time.
        static bool Advance(Routine _R)
        {
            try
            {
                if (!_R.Body.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return false;
            }
            _R.Frame = FrameCount + 1;
            _R.At = _R.Body.Current is WaitForSeconds wait ? Clock + wait.seconds : 0;
            return true;
        }

        /// <summary>
        /// Deep copy of the object tree. Fields that point into the original tree (directly, in
        /// arrays and lists, and event listeners) are pointed at the copies.
        /// </summary>
        internal static T Instantiate<T>(T _Original) where T : Object
        {
            GameObject root = (_Original as GameObject) ?? ((Component)(Object)_Original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CopyTree(root, null, map);
            foreach (KeyValuePair<object, object> pair in map)
            {
                for (Type t = pair.Key.GetType(); t != typeof(Component) && t != typeof(GameObject); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Only public fields are copied; private ones, even those marked
                        // SerializeField that Unity's Instantiate copies, keep their defaults in
                        // the copy.
                        if (f.IsPublic)
                        {
                            f.SetValue(pair.Value, Repoint(f.GetValue(pair.Key), map));
                        }
                    }
                }
            }
            AwakeTree(copy);
            return (T)map[_Original];
        }

        static GameObject CopyTree(GameObject _Obj, Transform _Parent, Dictionary<object, object> _Map)
        {
            // The copy keeps the original's name, where Unity's Instantiate appends (Clone) to the
            // root copy's name, so Named and Click find copies under the original name.
            GameObject copy = new GameObject(_Obj.name);
            copy.self = _Obj.self;
            copy.transform.SetParent(_Parent);
            _Map[_Obj] = copy;
            _Map[_Obj.transform] = copy.transform;
            foreach (Component c in _Obj.components)
            {
                if (c != _Obj.transform)
                {
                    Component cc = (Component)Activator.CreateInstance(c.GetType());
                    cc.gameObject = copy;
                    copy.components.Add(cc);
                    _Map[c] = cc;
                }
            }
            foreach (Transform child in _Obj.transform.children)
            {
                CopyTree(child.gameObject, copy.transform, _Map);
            }
            return copy;
        }

        static object Repoint(object _Value, Dictionary<object, object> _Map)
        {
            if (_Value == null)
            {
                return null;
            }
            if (_Map.TryGetValue(_Value, out object mapped))
            {
                return mapped;
            }
            if (_Value is Events.UnityEvent e)
            {
                Events.UnityEvent copy = new Events.UnityEvent();
                foreach (Events.UnityAction a in e.calls)
                {
                    copy.AddListener(a.Target != null && _Map.TryGetValue(a.Target, out object target)
                        ? (Events.UnityAction)Delegate.CreateDelegate(typeof(Events.UnityAction), target, a.Method)
                        : a);
                }
                return copy;
            }
            if (_Value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Repoint(array.GetValue(i), _Map), i);
                }
                return copy;
            }
            if (_Value is IList list && _Value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(_Value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Repoint(item, _Map));
                }
                return copy;
            }
            return _Value;
        }
        #endregion
    }
}
