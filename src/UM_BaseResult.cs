/*
 * Result holder whose success flag starts true; IsFailed returns its negation.
 */
using UnityEngine;

public class UM_BaseResult {

	protected bool _IsSucceeded	= true;
	
	public UM_BaseResult():base() {
		
	}


	public bool IsSucceeded {
		get {
			return _IsSucceeded;
		}
	}

	public bool IsFailed {
		get {
			return !_IsSucceeded;
		}
	}

}
