/*
 * Moves a player through a one-way state machine in Update. It runs forward until world z reaches
 * shootPosZ, starts the aim animation and stops the held ball, then turns toward the object tagged
 * GameGoal for timeLeftForShoot seconds, then kicks. Start must run first, since it creates the
 * audio source, finds the goal and parents a ball clone in front of the player. The kick plays a
 * random clip when the IS_SOUND_ON preference is 1 and sends the ball a Shoot message with the aim
 * direction. It then fades every child renderer with a HOTween color tween and destroys the player
 * one second later.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class Player : MonoBehaviour 
{
    public GameObject football;
    public GameObject shadow;
    public float speed = 1;
    public float shootPosZ = -30;
    public float rotationSpeed = 100;
    /// <summary>
    /// Counts down only while aiming and is not reset in this class, so each player aims once.
    /// </summary>
    public float timeLeftForShoot = 1;
    public float shootDirectionDeviation = 45;
    /// <summary>
    /// Assigned to each faded renderer's material before its alpha is tweened.
    /// </summary>
    public Shader shader;    
    /// <summary>
    /// Needs at least one clip when sound is on, because the index is drawn from 0 to Length-1.
    /// </summary>
    public AudioClip[] kickSFXList;

    private AudioSource audio;    
    /// <summary>
    /// States only advance in declaration order; Finish has no case, so Update then does nothing.
    /// </summary>
    private enum PlayerState
    {
        Running,
        ReadyToAimGoal,
        AimingGoal,
        Shooting,
        Finish
    }
    private GameObject goal;
    private GameObject footballClone;
    private GameObject shadowClone;
    private Vector3 direction;
    private PlayerState currPlayerState;

    void Start () 
    {
        audio = gameObject.AddComponent<AudioSource>();
        audio.playOnAwake = false;
        goal = GameObject.FindWithTag("GameGoal");
        footballClone = Instantiate(football, Vector3.zero, Quaternion.identity) as GameObject;
        footballClone.transform.parent = transform;
        // In local space the ball sits 1 unit up and 1.6 units ahead of the player.
        footballClone.transform.localPosition = new Vector3(0, 1, 1.6f);
        currPlayerState = PlayerState.Running;
    }
	
    void Update () 
    {
        switch (currPlayerState)
        {
            case PlayerState.Running:
                // Progress is checked on world z only, so running ends only if moving forward
                // raises z.
                if (transform.position.z < shootPosZ)
                {
                    transform.position += transform.forward * speed * Time.deltaTime;
                }
                else
                {
                    currPlayerState = PlayerState.ReadyToAimGoal;
                }
            break;

            // This state lasts exactly one frame.
            case PlayerState.ReadyToAimGoal:
            
                animation.Play("player_aim");
                footballClone.SendMessage("Stop");
                currPlayerState = PlayerState.AimingGoal;
            break;

            case PlayerState.AimingGoal:
                // Kept in a field because ShootFootball later passes it to the ball.
                direction = (goal.transform.position - transform.position).normalized;
                Quaternion lookRotation = Quaternion.LookRotation(direction);
                // With rotationSpeed 100 at 60 fps, t is about 1.67, which Slerp clamps to 1, so
                // the turn is effectively instant.
                transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * rotationSpeed);
                timeLeftForShoot -= Time.deltaTime;

                if (timeLeftForShoot <= 0)
                {
                    currPlayerState = PlayerState.Shooting;
                }
            break;
            case PlayerState.Shooting:
                
                // A missing key reads as 0, so sound stays off until the preference is set to 1.
                if (PlayerPrefs.GetInt("IS_SOUND_ON") == 1)
                {
                    audio.PlayOneShot(kickSFXList[Random.Range(0, kickSFXList.Length)]);
                }
                animation.Play("player_shoot", PlayMode.StopAll);
                StartCoroutine("ShootFootball");
                // Switching to Finish in the same frame keeps the kick, sound and coroutine from
                // repeating.
                currPlayerState = PlayerState.Finish;                          
            break;
        }
	}

    void FadeOut(GameObject obj, float time) 
    {
        // Tweens the material's color to the same color with alpha 0 over time seconds.
        obj.renderer.material.shader = shader;
        Color c = obj.renderer.material.color;
        c.a = 0.0f;

        TweenParms parms = new TweenParms().Prop("color", c);
        HOTween.To(obj.renderer.material, time, parms);
    }
    
    void DestroyThis()
    {
        Destroy(gameObject);
    }

    IEnumerator ShootFootball()
    {
        // Removes the player's Rigidbody and CapsuleCollider before the ball is sent its Shoot
        // message.
        Destroy(GetComponent<Rigidbody>());
        Destroy(GetComponent<CapsuleCollider>());
        footballClone.SendMessage("Shoot", direction);
        // The results include the player's own transform and, while it is still parented, the ball
        // clone from Start.
        foreach(Transform t in gameObject.GetComponentsInChildren<Transform>())
        {            
            var child = t.gameObject;
            if (child != null && child.renderer != null)
            {
                Debug.Log(child);
                FadeOut(child, 1f);
            }
        }
		
        // The one-second delay matches the fade time given to FadeOut.
        Destroy(gameObject, 1f);

        yield return null;
    }
    
}
