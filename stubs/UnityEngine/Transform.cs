// Stand-in for the Unity engine: position, rotation and scale of an object, and its place in the hierarchy (world = parent world + local).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform up;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            // World position ignores the parent's rotation and scale, both of which Unity applies.
            get { return ReferenceEquals(up, null) ? localPosition : up.position + localPosition; }
            set { localPosition = ReferenceEquals(up, null) ? value : value - up.position; }
        }

        public Quaternion rotation
        {
            // Adding Euler angles matches Unity only for rotations about one axis.
            get { return ReferenceEquals(up, null) ? localRotation : Quaternion.Euler(up.rotation.eulerAngles + localRotation.eulerAngles); }
            set { localRotation = ReferenceEquals(up, null) ? value : Quaternion.Euler(value.eulerAngles - up.rotation.eulerAngles); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Transform parent
        {
            get { return up; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        internal Transform Root
        {
            get { return ReferenceEquals(up, null) ? this : up.Root; }
        }

        public void SetParent(Transform parent)
        {
            Attach(parent, true);
            gameObject.SyncTree();
        }

        internal void Attach(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            Quaternion turn = rotation;
            if (!ReferenceEquals(up, null))
            {
                up.children.Remove(this);
            }
            up = parent;
            if (!ReferenceEquals(up, null))
            {
                up.children.Add(this);
            }
            if (worldPositionStays)
            {
                position = world;
                rotation = turn;
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = Quaternion.Euler(localRotation.eulerAngles + eulers);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }
}
