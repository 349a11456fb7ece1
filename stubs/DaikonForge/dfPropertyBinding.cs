// Stand-in for Daikon Forge's dfPropertyBinding, the component the inspector uses to show a script's
// public field on a control: each frame (LateUpdate) it copies the source field's value, as text, into
// the target control's property (a label's Text).
using System;
using UnityEngine;

public class dfPropertyBinding : MonoBehaviour
{
	public Component SourceComponent;
	public string SourceMember;
	public dfControl TargetControl;
	public string TargetProperty;

	void LateUpdate()
	{
		object value = SourceComponent.GetType().GetField(SourceMember).GetValue(SourceComponent);
		TargetControl.GetType().GetProperty(TargetProperty).SetValue(TargetControl, Convert.ToString(value), null);
	}
}
