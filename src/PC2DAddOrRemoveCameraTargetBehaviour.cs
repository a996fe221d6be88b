/*
 * Carries one timeline clip's camera target and its add-or-remove choice, plus a reference to the
 * clip; when the graph starts, it renames that clip to show the chosen action.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

[Serializable]
public class PC2DAddOrRemoveCameraTargetBehaviour : PlayableBehaviour
{
	public Transform cameraTarget;
	public PC2DAddOrRemoveCameraTarget action;

	public TimelineClip ClipReference { get; set; }

	public float ClipStartTime
	{
		get
		{
			// ClipReference is assigned by the clip asset when it creates this behaviour.
			return (float)ClipReference.start;
		}
	}

	public override void OnGraphStart(Playable playable)
	{
		ClipReference.displayName = action == PC2DAddOrRemoveCameraTarget.Add ? "Add Camera Target" : "Remove Camera Target";
		base.OnGraphStart(playable);
	}
}
