/*
 * A ball spins about its x axis while running and keeps a shadow clone pinned at a fixed height
 * beneath it. Start creates the clone and Update repositions it every frame. Shoot detaches the
 * ball, gives it a collider, a rigidbody and a velocity, and starts a countdown. When the
 * countdown reaches zero, Update calls FadeOut once, and the ball's fade completion destroys both
 * objects.
 */
#region Using

using UnityEngine;
using Holoville.HOTween;

#endregion

public class Football : MonoBehaviour
{
	#region Variables

	public float speed = 100.0f;

	public GameObject shadow;
	public float timeLeftForDestroy = 1.0f;
	
	private bool isRunning = true;
	
	private GameObject shadowClone;
	private bool didShoot = false;
	private bool isFadingOut = false;
	
	private Tweener ballTweener;
	private Tweener shadowTweener;

	public Shader shader = null;

	#endregion

	#region Game Loop
	void Start()
	{
		shadowClone = (GameObject)Instantiate(this.shadow, Vector3.zero, Quaternion.identity);		
	}

	void Update()
	{	
		if(isRunning) this.transform.Rotate(Vector3.right * Time.deltaTime * 100.0f );
		// The fixed height makes the shadow follow only the ball's x and z.
		shadowClone.transform.position = new Vector3(transform.position.x, 0.07625389f, transform.position.z);	
		
		if(didShoot)
		{
			timeLeftForDestroy -= Time.deltaTime;
			// isFadingOut ensures FadeOut runs once, since the timer keeps falling below zero
			// afterwards.
			if(timeLeftForDestroy <= 0.0f && !isFadingOut)
			{
				isFadingOut = true;
				FadeOut();			
			}
		}
	}
	#endregion

	void Shoot(Vector3 direction)
	{
		transform.parent = null;
		gameObject.AddComponent<SphereCollider>();
		gameObject.AddComponent<Rigidbody>();
		// This uses the Rigidbody added on the line above, so the order matters.
		rigidbody.velocity = direction * speed;
		isRunning = true;
		didShoot = true;
	}

	void Stop()
	{
		isRunning = false;
	}

	void GoalIn()
	{
		Debug.Log("GoalIn");
	}

	void FadeOut()
	{	
		
		float animationDuration = 2.0f;

		this.renderer.material.shader = shader;
		Color ballColor = this.renderer.material.color;

		ballColor.r = 1;
		ballColor.g = 1;
		ballColor.b = 1;
		ballColor.a = 0.0f;
		
		// Only the ball's tween has a completion callback. Both fades last two seconds, so
		// DestroyFootball removes the ball and the shadow together.
		TweenParms tp = new TweenParms().Prop("color", ballColor).OnComplete(DestroyFootball);
		ballTweener = HOTween.To(this.renderer.material, animationDuration, tp);
		
		shadowClone.renderer.material.shader = shader;
		Color shadowColor = this.shadowClone.renderer.material.color;
		shadowColor.r = 1;
		shadowColor.g = 1;
		shadowColor.b = 1;
		shadowColor.a = 0.0f;
		
		shadowTweener = HOTween.To(shadowClone.renderer.material, animationDuration, new TweenParms().Prop("color", shadowColor));
	}

	void DestroyFootball()
	{
		HOTween.Kill(ballTweener);
		HOTween.Kill(shadowTweener);
		Destroy(shadowClone);
		Destroy(gameObject);
	}
}
