// Stand-in for the Unity engine's Transform, not the engine: only the members that this project calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;

        public Vector3 localScale = Vector3.one;

        public Quaternion localRotation = Quaternion.identity;

        private readonly List<Transform> children = new List<Transform>();

        private Transform parentTransform;

        /// <summary>
        /// Setting the parent moves the object into that parent's children.
        /// </summary>
        public Transform parent
        {
            get
            {
                return this.parentTransform;
            }
            set
            {
                if (this.parentTransform != null)
                {
                    this.parentTransform.children.Remove(this);
                }
                this.parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public int childCount
        {
            get { return this.children.Count; }
        }

        public Transform GetChild(int index)
        {
            return this.children[index];
        }
    }
}
