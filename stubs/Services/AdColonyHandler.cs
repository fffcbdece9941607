// Stand-in for the AdColony plugin's scene component (AdColonyHandler); it holds nothing.
using UnityEngine;

public class AdColonyHandler : MonoBehaviour
{
}
