// Helpers the scene builders use to make objects as a scene file would hold them.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    static class Build
    {
        /// <summary>The panels of the scene being built, for the show command.</summary>
        public static readonly List<GameObject> Panels = new List<GameObject>();

        /// <summary>
        /// The object is parented before its position is set, and it is deactivated last, after its
        /// tag and position. The x, y and z values are therefore local to the parent. Without a
        /// parent they are world coordinates.
        /// </summary>
        public static GameObject Obj(string name, Transform parent = null, string tag = null, bool active = true, float x = 0, float y = 0, float z = 0)
        {
            var go = new GameObject(name);
            // Passing false keeps the local transform as given instead of keeping the old world
            // placement.
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = new Vector3(x, y, z);
            if (tag != null) go.tag = tag;
            go.SetActive(active);
            return go;
        }

        /// <summary>
        /// The optional setter runs on the new component before it is returned. Builders can fill
        /// fields inline and still chain the result.
        /// </summary>
        public static T Add<T>(this GameObject go, Action<T> set = null) where T : Component
        {
            var c = go.AddComponent<T>();
            set?.Invoke(c);
            return c;
        }

        /// <summary>
        /// Panels start inactive unless asked otherwise, and each one is recorded in Panels.
        /// Entries are only ever added here; Game.Show drops null ones.
        /// </summary>
        public static GameObject Panel(Transform parent, string name, bool active = false)
        {
            var go = Obj(name, parent, active: active);
            Panels.Add(go);
            return go;
        }

        public static Text Label(Transform parent, string name, string text = "", bool active = true) =>
            Obj(name, parent, active: active).Add<Text>(t => t.text = text);

        /// <summary>
        /// The image is of Filled type. With the default fill of 1 it shows full; BootScene passes
        /// 0 for an empty loading bar.
        /// </summary>
        public static Image Bar(Transform parent, string name, float fill = 1) =>
            Obj(name, parent).Add<Image>(i => { i.type = Image.Type.Filled; i.fillAmount = fill; });

        public static Sprite Art(string name) => new Sprite { name = name };

        /// <summary>
        /// The size runs along the local axes and the centre is raised by cy. For example, Box(1,
        /// 1.5f, 1, 0.75f) spans 0 to 1.5 in height, so its bottom rests on the object's origin.
        /// </summary>
        public static BoxCollider Box(this GameObject go, float sx, float sy, float sz, float cy = 0) =>
            go.Add<BoxCollider>(b => { b.size = new Vector3(sx, sy, sz); b.center = new Vector3(0, cy, 0); });

        /// <summary>A short-lived effect (blood, explosion, sparks) as a prefab.</summary>
        public static GameObject Effect(string name) =>
            Engine.MakePrefab(Obj(name).Add<destroy_after>(d => d.destroy_time = 2).gameObject);

        /// <summary>
        /// make is called with each index from 0 to count - 1, in order. A count of 0 gives an
        /// empty array, and a negative count throws when the array is created.
        /// </summary>
        public static T[] Repeat<T>(int count, Func<int, T> make)
        {
            var items = new T[count];
            for (int i = 0; i < count; i++) items[i] = make(i);
            return items;
        }
    }
}
