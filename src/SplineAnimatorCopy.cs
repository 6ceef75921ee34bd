using UnityEngine;

/// <summary>
/// Moves the train round a closed path through the node transforms, facing the way it goes.
/// </summary>
public class SplineAnimatorCopy : MonoBehaviour
{
	/// <summary>
	/// The share of the whole path covered each second, shared by the slider, the fast/slow
	/// buttons and the HUD.
	/// </summary>
	public static float speed = 0;

	public Transform[] nodes;

	private float passed;

	void Update()
	{
		// 游戏暂停时火车不动
		if (Global.m_gamePause)
			return;
		passed = Mathf.Repeat(passed + speed * Time.deltaTime, 1f);
		float length = 0;
		for (int i = 0; i < nodes.Length; i++)
			length += Vector3.Distance(nodes[i].position, nodes[(i + 1) % nodes.Length].position);

		float left = passed * length;
		for (int i = 0; i < nodes.Length; i++)
		{
			Vector3 from = nodes[i].position;
			Vector3 to = nodes[(i + 1) % nodes.Length].position;
			float part = Vector3.Distance(from, to);
			if (left <= part)
			{
				transform.position = Vector3.Lerp(from, to, left / part);
				transform.rotation = Quaternion.LookRotation(to - from);
				return;
			}
			left -= part;
		}
	}
}
