/*
 * Turns the vehicle's physics events and a repeating downward raycast into calls on the scene's
 * GamePlay object. Trigger contacts tagged Task count a reached target. Collision and Sea
 * triggers, hard impacts and landing on the outer boundary fail the level or cost health and
 * coins. Most of these paths also spawn a particle effect when Mcontroll's carControlMode is
 * false, vibrate the device and detach GamePlay from the vehicle through removeParent.
 * player_State is looked up once in Start and used by every handler.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarGameplay : MonoBehaviour {
	/// <summary>
	/// GamePlay instance found in Start; all score, health and level-outcome changes go through it.
	/// </summary>
	private GamePlay player_State;
	/// <summary>
	/// Compared with Time.time, so impacts before 0.2 s of play are ignored; each counted impact
	/// sets it 2 s ahead of Time.time, acting as a cooldown.
	/// </summary>
	private float collisionImpactDelay = 0.2f;
	[SerializeField]
	private FadeObjectInOut fadeObjectInOut;
    [SerializeField]
    private GameObject partical_prefab;

    bool carDown=false;
	int currentPlayer=0;
	// Use this for initialization
	void Start () {
		player_State =(GamePlay) GameObject.FindObjectOfType(typeof(GamePlay));
        // The boundary check first runs 10 s after Start and then every 3 s, until a boundary hit
        // cancels it.
        InvokeRepeating("checkOuterBoundry", 10f, 3f);
    }
	void OnTriggerEnter(Collider  collider){
		// A Task trigger is a target. Its object, its minimap marker and its parent are hidden, so
		// the deactivated trigger cannot fire again. enemyDown then lowers ParkingAreaLeft and
		// adds 100 coins.
		if(collider.gameObject.tag=="Task"){
			collider.gameObject.gameObject.SetActive(false);
            collider.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            collider.transform.parent.gameObject.SetActive(false);
			Debug.Log("Task");
			player_State.enemyDown();

        }else if(collider.gameObject.tag=="Collision"){
            // The Collision trigger is switched off before levelFailed. levelFailed returns early
            // once GameStart is false, so a later failure call does not show the end panel again.
            collider.gameObject.gameObject.SetActive(false);
            player_State.levelFailed();
            if (!player_State.gameObject.GetComponent<Mcontroll>().carControlMode)
            {
                GameObject _Particle = (GameObject)Instantiate(partical_prefab, this.transform.position, this.transform.rotation);
            }
            Handheld.Vibrate();
            player_State.removeParent();
        }else if(collider.gameObject.tag=="Sea"){
            player_State.levelFailed();
            if (!player_State.gameObject.GetComponent<Mcontroll>().carControlMode)
            {
                GameObject _Particle = (GameObject)Instantiate(partical_prefab, this.transform.position, this.transform.rotation);
            }
            Handheld.Vibrate();
            player_State.removeParent();
        }
        else{
			Debug.Log(collider.gameObject.tag);
		}
	}

	void OnTriggerExit(Collider collider){

	}
	/// <summary>
	/// Counts only while GamePlay.GameStart is set and after the cooldown time in
	/// collisionImpactDelay. Damage is three times the impact speed, cast to int in
	/// collisioneffect. For example, 25 m/s removes 75 life, and a BG-layer hit at 5 m/s removes
	/// 15. Each counted impact also costs 20 coins. Outside carControlMode, collisioneffect
	/// subtracts nothing and fails the level after 0.5 s instead.
	/// </summary>
	void OnCollisionEnter(Collision collision){
        // SHOW PARTICALES
        
        if (GamePlay.GameStart && collisionImpactDelay < Time.time)
        {
            // if impact with a @static object or impact velocty is above 20 m/s.
            if (collision.gameObject.layer == LayerMask.NameToLayer("BG") || collision.relativeVelocity.magnitude > 20)
            {
                // Impacts within the next 2 s are not counted.
                collisionImpactDelay = Time.time + 2f;
                // Play impact sound.
                player_State.gameObject.GetComponent<soundControll>().collisionImpact();
                // Call code for applying player health reduction
                StartCoroutine(player_State.collisioneffect(collision.relativeVelocity.magnitude * 3));
                // reduce coin for hearts
                player_State.coinCollect(-20);
                // If touchy mode.
                if (!player_State.gameObject.GetComponent<Mcontroll>().carControlMode)
                {
                    GameObject _Particle = (GameObject)Instantiate(partical_prefab, this.transform.position, this.transform.rotation);
                }
                Handheld.Vibrate();
                // Undoes the parenting made in loadCar, so the GamePlay object stops following the
                // car.
                player_State.removeParent();

            }
        }
	}
	/// <summary>
	/// A false flag fades in and a true flag fades out.
	/// </summary>
	public void _fadeObjectInOut(bool fade){
		if(!fade){
			fadeObjectInOut.FadeIn();
		}else{
			fadeObjectInOut.FadeOut();
		}
	}
	/// <summary>
	/// Casts a ray along the car's local down axis from 2 units below its pivot; only the first
	/// collider hit is checked. Nothing happens when the ray hits nothing or play has not started.
	/// A hit tagged OuterBoundry costs 20 coins and 3 life (in carControlMode), fails the level and
	/// stops the repeating check.
	/// </summary>
	public void checkOuterBoundry(){
		Vector3 fwd = transform.TransformDirection(Vector3.down);
		RaycastHit hit;

        if (Physics.Raycast(this.transform.position + transform.up * -2, fwd, out hit))
        {
            if (GamePlay.GameStart)
            {
                Debug.Log(hit.collider.gameObject.tag);
                if (hit.collider.gameObject.tag == "OuterBoundry")
                {
                    player_State.coinCollect(-20);
                    // Vibrate Phone
                    Handheld.Vibrate();
                    // collisioneffect runs up to its first yield here, so the 3-point life loss is
                    // applied before levelFailed below ends the round.
                    StartCoroutine(player_State.collisioneffect(3));
                    // If touchy mode.
                    if (!player_State.gameObject.GetComponent<Mcontroll>().carControlMode)
                    {
                        GameObject _Particle = (GameObject)Instantiate(partical_prefab, this.transform.position, this.transform.rotation);
                    }
                    player_State.levelFailed();
                    player_State.removeParent();
                    // CancelInvoke with no argument stops every pending Invoke on this component,
                    // including the repeating boundary check.
                    CancelInvoke();

                }
            }
        }


		
	}
}
