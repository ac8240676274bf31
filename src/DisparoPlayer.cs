/*
 * Fires a projectile on the owning player's fire button, limited by a cooldown. Player 1 uses
 * P1_Fire and shoots right from an offset of 0.7 across and 0.2 down. Player 2 uses P2_Fire and
 * shoots left. Each shot flips the sprite and gives the clone an animator controller from
 * GameManager.
 */
using UnityEngine;

public class DisparoPlayer : MonoBehaviour {

    public GameObject bala;
    private PlayerMov pm;
    /// <summary>
    /// Seconds since the last shot. It only grows while below delay, so with delay 0.5 the next
    /// shot is possible once half a second of frames has passed.
    /// </summary>
    private float timer;
    public float delay = 0.5f;

    Animator animator;
    SpriteRenderer sprite;
    AudioSource audioSource;
    // Use this for initialization
    void Awake () {
        // Awake expects PlayerMov, Animator, SpriteRenderer and AudioSource on this object.
        pm = GetComponent<PlayerMov>();
        animator = GetComponent<Animator>();
        sprite = GetComponent<SpriteRenderer>();
        audioSource = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {
        Shoot();
    }

    void Shoot()
    {
        if (timer >= delay)
        {
            if (pm.player == 1)
            {
                if (Input.GetButtonDown("P1_Fire"))
                {
                    audioSource.Play();
                    animator.SetBool("Lanzar", true);
                    sprite.flipX = true;
                    GameObject clon = Instantiate(bala, transform.position + new Vector3(0.7f, -0.2f), Quaternion.identity);
                    clon.GetComponent<Animator>().runtimeAnimatorController = GameManager.gm.DisparoSprite(1);

                    timer = 0;
                }
            }
            else if (pm.player == 2)
            {
                if (Input.GetButtonDown("P2_Fire"))
                {
                    audioSource.Play();
                    animator.SetBool("Lanzar", true);
                    sprite.flipX = false;
                    GameObject clon2 = Instantiate(bala, transform.position + new Vector3(-0.7f, -0.2f), Quaternion.identity);
                    clon2.GetComponent<Animator>().runtimeAnimatorController = GameManager.gm.DisparoSprite(2);
                    timer = 0;
                }
            }
        }
        else
        {
            timer += Time.deltaTime;
        }
    }
}
