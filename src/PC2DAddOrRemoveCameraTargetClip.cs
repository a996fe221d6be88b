/*
 * Builds one playable per clip from the template behaviour. It then gives that behaviour the clip
 * reference set by the track and the camera target resolved from the exposed reference in this
 * graph.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

[Serializable]
public class PC2DAddOrRemoveCameraTargetClip : PlayableAsset, ITimelineClipAsset
{
	public ExposedReference<Transform> cameraTarget;
	public PC2DAddOrRemoveCameraTargetBehaviour template = new PC2DAddOrRemoveCameraTargetBehaviour();

	public TimelineClip ClipReference { get; set; }

	public ClipCaps clipCaps
	{
		get
		{
			// None declares no extra timeline capabilities, such as blending or looping, for these
			// clips.
			return ClipCaps.None;
		}
	}

	public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
	{
		ScriptPlayable<PC2DAddOrRemoveCameraTargetBehaviour> playable = ScriptPlayable<PC2DAddOrRemoveCameraTargetBehaviour>.Create(graph, template, 0);
		PC2DAddOrRemoveCameraTargetBehaviour behaviour = playable.GetBehaviour();
		behaviour.ClipReference = ClipReference;
		behaviour.cameraTarget = cameraTarget.Resolve(graph.GetResolver());
		return playable;
	}
}
