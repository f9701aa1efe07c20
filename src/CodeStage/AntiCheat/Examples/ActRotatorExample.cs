using UnityEngine;

#region usings

using CodeStage.AntiCheat.ObscuredTypes;

#endregion

namespace CodeStage.AntiCheat.Examples
{
	[AddComponentMenu("")] // hiding this script from Component menu since this is not a real component
	public class ActRotatorExample : MonoBehaviour
	{
		[Range(1, 100)]
		public float speed = 5;

		private void Update()
		{
			transform.Rotate(0, speed * Time.deltaTime, 0);
		}
	}
}
