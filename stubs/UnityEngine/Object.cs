// Stand-in for the Unity engine's Object, not the engine: only the members that this project calls.
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Clones a GameObject with its components, copying their public fields as the engine
        /// copies serialized fields. The clone is named "name(Clone)" and has no parent.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            var source = (GameObject)original;
            var clone = new GameObject(source.name + "(Clone)");
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localScale = source.transform.localScale;
            clone.transform.localRotation = source.transform.localRotation;
            foreach (Component component in source.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component copy = clone.AddComponent(component.GetType());
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    field.SetValue(copy, field.GetValue(component));
                }
            }
            clone.SetActive(source.activeSelf);
            return clone;
        }

        public static void Destroy(Object obj)
        {
            ((GameObject)obj).transform.parent = null;
        }
    }
}
