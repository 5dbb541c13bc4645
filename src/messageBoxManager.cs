using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class messageBoxManager : MonoBehaviour {

	private UILabel _label;
	private TypewriterEffect _typeFX;
	
	/// <summary>
	/// sets the text label.
	/// </summary>
	/// <param name="_text">Text.</param>
	/// <param name="typeWriterFX">If set to <c>true</c> type writer FX.</param>
	public void SetTextLabel(string _text, bool typeWriterFX){
		
		// Looked up on every call. A UILabel must be on this object, and a TypewriterEffect in its
		// children when typeWriterFX is true.
		_label = this.gameObject.GetComponent<UILabel>();
		_typeFX = this.gameObject.GetComponentInChildren<TypewriterEffect>();
		
		_label.text = _text;
		
		if (typeWriterFX) {

			_typeFX.charsPerSecond = 100;
			EventDelegate del = new EventDelegate(this, "onFinishMessageFX");
			// Set replaces earlier onFinished handlers, so repeated calls don't stack finish
			// events.
			EventDelegate.Set(_typeFX.onFinished, del);

			_typeFX.enabled = true;
			
		} else {
			
			if (_typeFX){
				_typeFX.enabled = false;
			}
			StartCoroutine(SendOutEvent());
			
		}
		
	}

	private IEnumerator SendOutEvent(){
		
		// Waits a physics step, so listeners get the finish event after this call has returned.
		yield return new WaitForFixedUpdate();
		BrarevelEvents.OnMessageTypeFXFin_Func (true);
	}

	/// <summary>
	/// Raises the finish message F.
	/// </summary>
	private void onFinishMessageFX(){
		BrarevelEvents.OnMessageTypeFXFin_Func (true);
	}
}
