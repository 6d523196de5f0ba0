using UnityEngine;

/// <summary>
/// This class has no behaviour. It exposes one serialized field of each kind for the inspector.
/// </summary>
public class UnityEditorDemo : MonoBehaviour
{
	// An enum variable
	public enum Choice{
		Choice_1,
		Choice_2,
		Choice_3
	}
	public Choice enumChoice;
	// A Game Object
	public GameObject linkGameObject;
	// A component
	public Renderer linkRenderer;
	// Numbers
	public int integerNumber;
	public float floatNumber;
	// A string
	public string text;
	// A color
	public Color color = Color.red;
	// A string array
	public string[] textArray;
	// A Game Object array
	public GameObject[] gameobjectArray;
	
	
	/// <summary>
	/// Without Serializable, the array elements would not be saved or shown in the inspector.
	/// </summary>
	[System.Serializable]
	public class ComplexObject
	{
		public string name;
		public GameObject gameobject;
		public Color color;
	}
	
	public ComplexObject[] complexCustomObjectArray;
	
	/// <summary>
	/// The default fades from transparent red at 0 to opaque blue at 1.
	/// </summary>
	public Gradient gradient = new Gradient(){
		alphaKeys = new GradientAlphaKey[]{
			new GradientAlphaKey(0, 0),
			new GradientAlphaKey(1, 1)
		},
		colorKeys = new GradientColorKey[]{
			new GradientColorKey(Color.red, 0),
			new GradientColorKey(Color.blue, 1)
		}
	};
	// An animation curve
	public AnimationCurve animaionCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
}
