/*
 * Defines the timeline track for camera target clips. Before building the mixer, it hands each
 * clip asset its TimelineClip, which the asset passes on to its behaviour for the start time and
 * display name.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

[TrackColor(1f, 0f, 0.3403339f)]
[TrackClipType(typeof(PC2DAddOrRemoveCameraTargetClip))]
public class PC2DAddOrRemoveCameraTargetTrack : TrackAsset
{
	public override Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
	{
		foreach (TimelineClip clip in GetClips())
		{
			PC2DAddOrRemoveCameraTargetClip asset = clip.asset as PC2DAddOrRemoveCameraTargetClip;
			if (asset != null)
			{
				asset.ClipReference = clip;
			}
		}
		return ScriptPlayable<PC2DAddOrRemoveCameraTargetMixerBehaviour>.Create(graph, inputCount);
	}
}
