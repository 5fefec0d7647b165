using UnityEngine;

/// <summary>
/// A titled separator in the inspector; nothing is drawn outside the editor.
/// </summary>
public class SeparatorAttribute : PropertyAttribute {

	public readonly string title;

	public SeparatorAttribute(string title){
		this.title = title;
	}
}

/// <summary>
/// An inspector button that calls the named method; nothing is drawn outside the editor.
/// </summary>
public class InspectorButtonAttribute : PropertyAttribute {

	public readonly string MethodName;

	public InspectorButtonAttribute(string MethodName){
		this.MethodName = MethodName;
	}
}
