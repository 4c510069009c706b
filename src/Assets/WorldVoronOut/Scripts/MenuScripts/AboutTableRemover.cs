/*
 * Destroys the parent object once; isD stops repeated calls from running it again before the
 * deferred Destroy takes effect.
 */
using UnityEngine;

public class AboutTableRemover : MonoBehaviour {
		private bool isD = false;
		public void removeAboutTable(){
		if(!isD) Destroy(transform.parent.gameObject);
		isD = true;
		}
}
