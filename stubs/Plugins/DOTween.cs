// Stand-in for DOTween Pro's DOTweenAnimation: no renderer, so the component only keeps which way it last played.
using UnityEngine;

namespace DG.Tweening
{
	public class DOTweenAnimation : MonoBehaviour
	{
		public enum Played { None, Forward, Backward }
		public Played played;

		public void DORestart(bool fromHere = false) { played = Played.Forward; }
		public void DOPlayBackwards() { played = Played.Backward; }
	}
}
