using UnityEngine;

public class Objhit : MonoBehaviour {
	bool hitground=false;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnCollisionEnter (Collision col)
	{
		if(col.gameObject.name=="road" || col.gameObject.name=="platform" || col.gameObject.name=="road_DeadPoint"){
	// hitground lets each object lower goodscount only once, and the count is clamped at zero.
	if(hitground==false){
			hitground=true;
			print ("gonee");
		selectlevel.goodscount-=1;
		if(selectlevel.goodscount<=0)
			selectlevel.goodscount=0;
	}

				
	}
}
}
