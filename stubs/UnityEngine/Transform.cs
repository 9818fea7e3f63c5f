// Stand-in for Unity's engine (UnityEngine.Transform): a parent, children and local position,
// rotation and scale, composed into world values as Unity composes them.
// Not Unity's code; a plain replacement so that the scripts build and run without Unity.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform _parent;
        private Quaternion _localRotation = Quaternion.identity;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Quaternion localRotation
        {
            get { return _localRotation; }
            set { _localRotation = value.Normalized(); }
        }

        /// <summary>Setting it keeps the world position, rotation and scale, as Unity does.</summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                var pos = position;
                var rot = rotation;
                var scale = lossyScale;
                if (_parent != null)
                    _parent.children.Remove(this);
                _parent = value;
                if (_parent != null)
                    _parent.children.Add(this);
                position = pos;
                rotation = rot;
                localScale = _parent == null ? scale : Vector3.Scale(scale, Inverse(_parent.lossyScale));
                UnityHost.Awaken(gameObject);
            }
        }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
            set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale
        {
            get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
        }

        public Vector3 up { get { return rotation * Vector3.up; } }

        public int childCount { get { return children.Count; } }

        /// <summary>
        /// Unity throws its own UnityException for an index out of range, while this stub lets the
        /// list throw ArgumentOutOfRangeException.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 TransformPoint(Vector3 point)
        {
            var p = localPosition + localRotation * Vector3.Scale(localScale, point);
            return _parent == null ? p : _parent.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            if (_parent != null)
                point = _parent.InverseTransformPoint(point);
            return Vector3.Scale(Quaternion.Inverse(localRotation) * (point - localPosition), Inverse(localScale));
        }

        private static Vector3 Inverse(Vector3 s) { return new Vector3(1 / s.x, 1 / s.y, 1 / s.z); }

        /// <summary>Yields the children as they are when the loop starts.</summary>
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }
}
