/*
 * Fires each clip's action once, when timeline time crosses that clip's start. It compares the
 * previous frame's time with the current root time and, only in play mode, adds or removes the
 * ProCamera2D target.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.Playables;

public class PC2DAddOrRemoveCameraTargetMixerBehaviour : PlayableBehaviour
{
	float _currentTime;

	public override void ProcessFrame(Playable playable, FrameData info, object playerData)
	{
		int inputCount = playable.GetInputCount();
		Playable rootPlayable = playable.GetGraph().GetRootPlayable(0);
		float time = (float)rootPlayable.GetTime();

		for (int i = 0; i < inputCount; i++)
		{
			ScriptPlayable<PC2DAddOrRemoveCameraTargetBehaviour> inputPlayable = (ScriptPlayable<PC2DAddOrRemoveCameraTargetBehaviour>)playable.GetInput(i);
			PC2DAddOrRemoveCameraTargetBehaviour input = inputPlayable.GetBehaviour();

			// The <= and > pair catches each crossing once. For example, with last 0.9, now 1.1
			// and start 1.0, the action fires; on the next frame last is 1.1, so it does not.
			// Seeking back before the start lets it fire again.
			if (Application.isPlaying && _currentTime <= input.ClipStartTime && time > input.ClipStartTime)
			{
				if (input.action == PC2DAddOrRemoveCameraTarget.Add)
				{
					ProCamera2D.Instance.AddCameraTarget(input.cameraTarget, 1f, 1f, 0f, Vector2.zero);
				}
				else
				{
					ProCamera2D.Instance.RemoveCameraTarget(input.cameraTarget, 0f);
				}
			}
		}

		_currentTime = time;
	}
}
