// Stand-in for 2D Toolkit: holds what the scripts set and draws nothing.
using UnityEngine;

public class tk2dSprite : MonoBehaviour { public bool FlipX, FlipY; }

public class tk2dTextMesh : MonoBehaviour { public string text; }
