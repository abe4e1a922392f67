//stand-ins for the camera's post effects, a renderer's work: plain behaviours that a camera turns on and off
using UnityEngine;

/// <summary>
/// These render nothing, unlike the real effects.
/// </summary>
public class MotionBlur : MonoBehaviour {}
public class BlurEffect : MonoBehaviour {}
public class TwirlEffect : MonoBehaviour {}
public class AntialiasingAsPostEffect : MonoBehaviour {}
public class Bloom : MonoBehaviour {}
public class Vignetting : MonoBehaviour {}
public class SunShafts : MonoBehaviour {}
public class SSAOEffect : MonoBehaviour {}

public class DepthOfField34 : MonoBehaviour {

	public float focalPoint;
}
