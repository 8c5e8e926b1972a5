// Stand-in for the Unity engine's GameObject, not the engine: only the members that this project calls.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            this.AddComponent<Transform>();
        }

        public Transform transform
        {
            get { return (Transform)this.components[0]; }
        }

        public bool activeSelf
        {
            get { return this.active; }
        }

        /// <summary>
        /// Only a flag here: unlike Unity, activating calls no OnEnable or Start.
        /// </summary>
        public void SetActive(bool value)
        {
            this.active = value;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in this.components)
            {
                if (component is T)
                {
                    return (T)component;
                }
            }
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            var list = new List<T>();
            foreach (Component component in this.components)
            {
                if (component is T)
                {
                    list.Add((T)component);
                }
            }
            return list.ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)this.AddComponent(typeof(T));
        }

        /// <summary>
        /// Unlike Unity, adding a component here calls no Awake or OnEnable on it.
        /// </summary>
        internal Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            this.components.Add(component);
            return component;
        }

        public void SendMessage(string methodName)
        {
            this.SendMessage(methodName, null);
        }

        /// <summary>
        /// Calls the method, public or private, on each component that has one.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in this.components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                // A component without the method is skipped silently, whereas Unity's default
                // SendMessage logs an error when no component receives it.
                if (method == null)
                {
                    continue;
                }
                try
                {
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }
    }
}
