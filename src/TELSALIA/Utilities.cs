/*
 * Static soft-assert helpers that log through Debug instead of throwing. Only NullAssertBreak and
 * AssertError with breaking enabled pause the Editor, through Debug.Break.
 */
using UnityEngine;

namespace TELSALIA{
public class Utilities {
    public Utilities(){
	}
	
	public static void NullAssert(object a_objectToAssert, object a_assertMessage) {	
		if (a_objectToAssert == null) {
				Debug.Log(a_assertMessage);
		}
    }
	
	public static void NullAssertBreak(object a_objectToAssert, object a_assertMessage) {
		if (a_objectToAssert == null) {
			Debug.Log(a_assertMessage);
			AssertBreak();
		}
	}
	
	/// <summary>
	/// Logs unconditionally, so callers use it as a trace message.
	/// </summary>
	public static void Assert(object a_assertMessage) {
		Debug.Log(a_assertMessage);
	}
	
	public static void AssertWarning(object a_assertMessage) {
	}
	
	/// <summary>
	/// Defaults to breaking after logging the error.
	/// </summary>
	public static void AssertError(object a_assertMessage) {
		AssertError(a_assertMessage, true);
	}
	
	public static void AssertError(object a_assertMessage, bool a_break) {
		Debug.LogError(a_assertMessage);
		if (a_break) {
			AssertBreak();
		}
	}
	
	public static void AssertBreak() {
		Debug.Break();
	}
	
}
}
