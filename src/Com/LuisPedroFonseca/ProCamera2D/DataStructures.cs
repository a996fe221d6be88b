using System;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    /// <summary>
    /// Updates the camera in late update, 
    /// fixed update or manually.
    /// </summary>
    public enum UpdateType
    {
        LateUpdate,
        FixedUpdate,
        ManualUpdate
    }

    /// <summary>
    /// Determines how the camera will follow the target, being it both, horizontal or vertical.
    /// </summary>
    public enum FollowMode
    {
        BothAxis,
        HorizontalAxis,
        VerticalAxis
    }

    /// <summary>
    /// Type of ease.
    /// </summary>
    public enum EaseType
    {
        EaseInOut,
        EaseOut,
        EaseIn,
        Linear
    }

    /// <summary>
    /// Determines the axis in which the camera will move.
    /// </summary>
    public enum MovementAxis
    {
        XY,
        XZ,
        YZ
    }

    /// <summary>
    /// Represents the state of a rect in the screen or camera's viewport. 
    /// </summary>
    public struct CameraCollisionState
    {
        /// <summary>
        /// Eight independent flags, one vertical and one horizontal per corner. A default instance
        /// has all of them false.
        /// </summary>
        public bool VTopLeft,
                    HTopLeft,
                    VTopRight,
                    HTopRight,
                    VBottomLeft,
                    HBottomLeft,
                    VBottomRight,
                    HBottomRight;
    }


    /// <summary>
    /// Being a struct, this is copied on assignment, so editing a copy leaves the source settings
    /// unchanged. A default instance has every Use flag false and every boundary at 0.
    /// </summary>
    public struct NumericBoundariesSettings
    {
        public bool UseNumericBoundaries;
        public bool UseTopBoundary;
        public float TopBoundary;
        public bool UseBottomBoundary;
        public float BottomBoundary;
        public bool UseLeftBoundary;
        public float LeftBoundary;
        public bool UseRightBoundary;
        public float RightBoundary;
    }

    public struct RaycastOrigins
    {
        /// <summary>
        /// Being a struct, the four corners are copied with it, and all start at the zero vector.
        /// </summary>
        public Vector3 TopRight, TopLeft, BottomRight, BottomLeft;
    }

    /// <summary>
    /// Determines if the follow triggers should disable or not.
    /// </summary>
    public enum TriggerRailsMode
    {
        Disable,
        Enable,
    }

    public enum TriggerShape
    {
        CIRCLE,
        RECTANGLE
    }

    public enum ContentFitterMode
    {
        AspectRatio,
        FixedWidth,
        FixedHeight
    }

    public enum AutoScaleMode
    {
		/// <summary>
		/// None is 0, so an unset scale mode means no scaling.
		/// </summary>
		None,
		Floor,
		Ceil,
		Round
	}

    /// <summary>
    /// Serializable so Unity can save these layers in inspector-edited fields.
    /// </summary>
    [Serializable]
	public struct ConstantShakeLayer
	{
        /// <summary>
        /// Frequency holds a range with min in x and max in y, limited to 0.001 to 10. The lower
        /// limit keeps the frequency above zero.
        /// </summary>
        [MinMaxSlider (0.001f,10)]
        public Vector2 Frequency;
        /// <summary>
        /// Amplitudes are limited to 0 to 100 in the inspector. Values set from script are not held
        /// to that range.
        /// </summary>
        [Range (0,100f)]
        public float AmplitudeHorizontal;
        [Range (0,100f)]
        public float AmplitudeVertical;
        [Range (0,100f)]
        public float AmplitudeDepth;
    }

	#region Events

	public interface IPreMover
	{
		// Event triggered before the camera is updated.
		void PreMove(float deltaTime);
		/// <summary>
		/// Each hook exposes its own order property so that several implementers can be ranked. The
		/// order they run in is decided where the hooks are gathered.
		/// </summary>
		int PrMOrder { get; set; }
	}

	public interface IPostMover
	{
		// Event triggered after the camera is moved.
		void PostMove(float deltaTime);
		int PMOrder { get; set; }
	}

	public interface IPositionOverrider
	{
		// Event triggered after the camera has been moved and evaluated.
		// The position you return will override the camera's position
		Vector3 OverridePosition(float deltaTime, Vector3 originalPosition);
		int POOrder { get; set; }
	}

	public interface IPositionDeltaChanger
	{
		// Event triggered after the camera is moved and evaluated.
		// The value you return will replace the current value
		Vector3 AdjustDelta(float deltaTime, Vector3 originalDelta);
		int PDCOrder { get; set; }
	}

	public interface ISizeOverrider
	{
		// Event triggered after the camera size is calculated.
		// The size you return will override the camera's size
		float OverrideSize(float deltaTime, float originalSize);
		int SOOrder { get; set; }
	}

	public interface ISizeDeltaChanger
	{
		// Event triggered after the camera size is calculated.
		// The value you return will replace the current value
		float AdjustSize(float deltaTime, float originalDelta);
		int SDCOrder { get; set; }
	}

    public enum TransitionFXDirection
    {
        Horizontal,
        Vertical
    }

    public enum TransitionFXSide
    {
        Left,
        Right,
        Up,
        Down
    }

    public enum TransitionsFXShaders
    {
        Fade,
        Circle,
        Shutters,
        Wipe,
        Blinds,
        Texture
    }
}
#endregion
