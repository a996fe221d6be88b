// Stand-in for Unity's Transform and RectTransform: a plain hierarchy where a world position is the
// parent's world position plus the local position (no rotation or scale in the sums). Not Unity itself.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        /// <summary>
        /// This is the local rotation, while Unity's rotation is the world rotation that includes
        /// the parents.
        /// </summary>
        public Quaternion rotation { get => localRotation; set => localRotation = value; }
        public Vector3 eulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        public Transform parent { get => _parent; set => SetParent(value, true); }
        public Transform root => _parent == null ? this : _parent.root;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }
        public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);
        /// <summary>
        /// These are always the fixed world axes, while Unity turns them with the object's
        /// rotation.
        /// </summary>
        public Vector3 right => Vector3.right;
        public Vector3 up => Vector3.up;

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == _parent) return;
            var world = position;
            bool was = gameObject.activeInHierarchy;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
            bool now = gameObject.activeInHierarchy;
            if (!was && now) Loop.Activate(gameObject);
            else if (was && !now) Loop.Deactivate(gameObject);
        }
        public void SetSiblingIndex(int index)
        {
            if (_parent == null) return;
            _parent.children.Remove(this);
            _parent.children.Insert(Mathf.Clamp(index, 0, _parent.children.Count), this);
        }
        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
                if ((t = t.children.FirstOrDefault(c => c.name == part)) == null) return null;
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 anchorMin { get; set; }
        public Vector2 anchorMax { get; set; }
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Rect rect => new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y);
    }
}
