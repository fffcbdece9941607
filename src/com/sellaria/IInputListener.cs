using UnityEngine;

namespace com.sellaria
{
	/// <summary>
	/// Receives the taps and swipes that TELBELOR_InputManager recognises.
	/// </summary>
	public interface IInputListener
	{
		void OnTap(Touch oInfo);
		void OnSwipeLeft(Touch oInfo);
		void OnSwipeRight(Touch oInfo);
		void OnSwipeUp(Touch oInfo);
		void OnSwipeDown(Touch oInfo);
		void OnDiagonalUpSwipeLeft(Touch oInfo);
		void OnDiagonalUpSwipeRight(Touch oInfo);
		void OnDiagonalDownSwipeLeft(Touch oInfo);
		void OnDiagonalDownSwipeRight(Touch oInfo);
	}
}
