/*
 * Turns six trigger objects into one-shot switches. When an object named sidecoliders enters a
 * trigger named stonetrigger1 to stonetrigger6, the matching static stonefalling flag is set for
 * other scripts to read. The trigger then deactivates itself, so it cannot fire again.
 */
using UnityEngine;

public class StoneTrigger : MonoBehaviour {
	 public static bool stonefalling1;
	 public static bool stonefalling2;
	 public static bool stonefalling3;
	 public static bool stonefalling4;
	 public static bool stonefalling5;
	 public static bool stonefalling6;
	// Use this for initialization
	void Start () {
	
	}
	 
	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.name == "sidecoliders" && this.gameObject.name=="stonetrigger1")
				{		
						stonefalling1=true;
						gameObject.SetActive(false);
				}
		if(col.gameObject.name == "sidecoliders" && this.gameObject.name=="stonetrigger2")
				{		
						stonefalling2=true;
						gameObject.SetActive(false);
				}
		if(col.gameObject.name == "sidecoliders" && this.gameObject.name=="stonetrigger3")
				{		
						stonefalling3=true;
						gameObject.SetActive(false);
				}
		if(col.gameObject.name == "sidecoliders" && this.gameObject.name=="stonetrigger4")
				{		
						stonefalling4=true;
						gameObject.SetActive(false);
				}
		if(col.gameObject.name == "sidecoliders" && this.gameObject.name=="stonetrigger5")
				{		
						stonefalling5=true;
						gameObject.SetActive(false);
				}
		if(col.gameObject.name == "sidecoliders" && this.gameObject.name=="stonetrigger6")
				{		
						stonefalling6=true;
						gameObject.SetActive(false);
				}
	}
	
	  /// <summary>
	  /// The flags are static, so they keep their values across scene loads. Every instance clears
	  /// all six when it wakes, which also clears flags already set if a trigger object is first
	  /// activated later.
	  /// </summary>
	  void Awake()
		{
				stonefalling1=false;
				stonefalling2=false;
				
				stonefalling3=false;
				stonefalling4=false;
				
				stonefalling5=false;
				stonefalling6=false;
		}
}
