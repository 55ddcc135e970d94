/*
 * Holds one frame's worth of player input. Update first resets every movement value and action
 * flag to zero or false, then calls the subclass's CalculateMovement to fill them in. Readers
 * therefore see only the current frame's input. NextItem and PreviousItem also have setters, so
 * callers can clear them before the next Update.
 */
using BraveTo.SunBurn.Framework.Primitives;


namespace GameLibrary.Input
{
    public abstract class BaseInputSource
    {
        protected abstract void CalculateMovement();
        protected Vector3 _MoveAmount;
        public Vector3 MoveAmount { get { return _MoveAmount; } }

        protected float _TurnAmount;
        public float TurnAmount { get { return _TurnAmount; } }

        protected float _LookUpDownAmount;
        public float LookUpDownAmount { get { return _LookUpDownAmount; } }

        protected bool _Jump;
        public bool Jump { get { return _Jump; } }

        protected bool _Aquire;
        public bool Aquire { get { return _Aquire; } }

        protected bool _UseItem;
        public bool UseItem { get { return _UseItem; } }

        protected bool _NextItem;
        public bool NextItem
        {
            get { return _NextItem; }
            set { _NextItem = value; }
        }

        protected bool _PreviousItem;
        public bool PreviousItem
        {
            get { return _PreviousItem; }
            set { _PreviousItem = value; }
        }

        /// <summary>
        /// Call this once per frame before reading any property; otherwise the values from the
        /// previous frame stay in place.
        /// </summary>
        public void Update()
        {
            _MoveAmount = Vector3.Zero;
            _TurnAmount = 0;
            _LookUpDownAmount = 0;
            _Jump = false;
            _Aquire = false;
            _UseItem = false;
            _NextItem = false;
            _PreviousItem = false;
            CalculateMovement();
        }
    }
}
