// Replacement for NGUI (outside UI library): UIAtlas (a sprite atlas; src only holds references to one).
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
