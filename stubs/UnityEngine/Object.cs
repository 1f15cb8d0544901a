// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour): Unity can't be had here. Only the members the scripts call, plus what
// the start needs to build a scene; EngineHost drives their lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>As in Unity: "Cube (0) (UnityEngine.GameObject)".</summary>
        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        /// <summary>Takes effect at the end of the frame; until then the object can still be found.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
                EngineHost.QueueDestroy(obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            activeSelf = true;
            AddComponent<Transform>();
            EngineHost.Register(this);
        }

        public string tag { get; set; }

        public bool activeSelf { get; private set; }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public void SetActive(bool value)
        {
            bool woken = value && !activeSelf;
            activeSelf = value;
            if (woken)
                EngineHost.Activated(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        /// <summary>The first active object of that name, or null.</summary>
        public static GameObject Find(string name)
        {
            return EngineHost.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        /// <summary>Every active object with that tag.</summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return EngineHost.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        /// <summary>A component is named after its object.</summary>
        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>Runs the routine at once up to its first yield; EngineHost resumes it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            EngineHost.StartCoroutine(this, routine);
        }

        public void StartCoroutine_Auto(IEnumerator routine)
        {
            EngineHost.StartCoroutine(this, routine);
        }
    }
}
