/*
 * Closes the review pop-up by destroying its own game object.
 */
using UnityEngine;

public class ReviewPopUp : MonoBehaviour {

	public void closePopUpReview(){
		
		Destroy (gameObject);
	
	}

}
