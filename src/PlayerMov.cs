/*
 * Drives one of two players: horizontal movement from joystick or buttons, a speed cap, a timed
 * knockback when hit by a "Bala" object, and a single death when touching a "Muerte" trigger. Each
 * physics step FixedUpdate calls Movement, then ControlVelocity, then advances the knockback
 * timer. The empujado flag ties these together: KnockBack sets it, Movement leaves velocity alone
 * while it is set, and it clears once timer reaches tiempoEmpuje. SaltoPlayer reads the flag
 * through getEmpujado to block jumps during the push.
 */
using UnityEngine;

public class PlayerMov : MonoBehaviour
{

    private Animator animator;
    private SpriteRenderer sprite;

    private string[] mandos;
    /// <summary>
    /// Acts both as the per-step input gain and as the cap on horizontal speed in ControlVelocity.
    /// </summary>
    public float speed = 15.0f;
    public float knockback = 5.0f;
    public float tiempoEmpuje = 0.5f;
    /// <summary>
    /// Only the value 1 selects the P1 inputs and push direction; any other value behaves as player
    /// 2.
    /// </summary>
    public short player;

    private bool empujado = false;
    private bool muerto = false;
    /// <summary>
    /// Seconds of knockback elapsed, counted in fixed steps and reset to 0 by KnockBack.
    /// </summary>
    private float timer = 0;

    private float vel;

    public AudioSource muerte;
    public AudioSource daño;

    public GameObject particulas;

    private Rigidbody2D rb;
    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        sprite = GetComponent<SpriteRenderer>();
    }
    void FixedUpdate()
    {
        // Order matters: Movement may add to velocity, and ControlVelocity must then clamp the
        // result in the same step.
        Movement();

        ControlVelocity();

        if (empujado)
        {
            // With tiempoEmpuje 0.5 and a fixed step of 0.02, the push lasts about 25 steps before
            // empujado clears.
            if (timer < tiempoEmpuje)
                timer += Time.fixedDeltaTime;
            else
                empujado = false;
        }
    }

    void Movement()
    {
        if (player == 1)
        {
            // If any joystick is connected, only the joystick axis is read for either player, so
            // the keyboard buttons are ignored.
            if (Input.GetJoystickNames().Length > 0)
            {
                //Comprueba si mueve el joystick
                if (Mathf.Abs(Input.GetAxisRaw("P1_horizontal_joy")) > Mathf.Epsilon && !empujado)
                {
                    vel = Input.GetAxis("P1_horizontal_joy");
                    // Velocity accumulates rather than being set. For example, with speed 15 and
                    // an axis of 0.5, it gains 7.5 each step and reaches the 15 cap after two
                    // steps.
                    rb.velocity += new Vector2(vel * speed, 0);

                    animator.SetBool("Moviendose", true);
                    animator.SetBool("Lanzar", false);
                    animator.SetBool("Daño", false);
                    // flipX false faces left and true faces right; at exactly zero x velocity the
                    // facing is kept.
                    if (rb.velocity.x < 0)
                    {
                        sprite.flipX = false;
                    }
                    if (rb.velocity.x > 0)
                    {
                        sprite.flipX = true;
                    }
                }
                else if (!empujado)
                {
                    // Stops horizontal motion immediately when there is no input, but keeps
                    // vertical velocity so falls and jumps continue.
                    rb.velocity = new Vector2(0, rb.velocity.y);
                    animator.SetBool("Moviendose", false);
                    animator.SetBool("Lanzar", false);
                    animator.SetBool("Daño", false);
                }  
            }
            else if (Input.GetButton("P1_horizontal") && !empujado)
            {
                rb.velocity += new Vector2(Input.GetAxis("P1_horizontal") * speed, 0);

                animator.SetBool("Moviendose", true);
                animator.SetBool("Lanzar", false);
                animator.SetBool("Daño", false);
                if (rb.velocity.x < 0)
                {
                    sprite.flipX = false;
                }
                if (rb.velocity.x > 0)
                {
                    sprite.flipX = true;
                }
            }
            else if (!empujado)
            {
                rb.velocity = new Vector2(0, rb.velocity.y);
                animator.SetBool("Moviendose", false);
                animator.SetBool("Lanzar", false);
                animator.SetBool("Daño", false);
            }
        }
        else
        {
            if (Input.GetJoystickNames().Length > 0)
            {
                if (Mathf.Abs(Input.GetAxisRaw("P2_horizontal_joy")) > Mathf.Epsilon && !empujado)
                {
                    rb.velocity += new Vector2(Input.GetAxis("P2_horizontal_joy") * speed, 0);

                    animator.SetBool("Moviendose", true);
                    animator.SetBool("Lanzar", false);
                    animator.SetBool("Daño", false);
                    if (rb.velocity.x < 0)
                    {
                        sprite.flipX = false;
                    }
                    if (rb.velocity.x > 0)
                    {
                        sprite.flipX = true;
                    }
                }
                else if (!empujado)
                {
                    rb.velocity = new Vector2(0, rb.velocity.y);
                    animator.SetBool("Moviendose", false);
                    animator.SetBool("Lanzar", false);
                    animator.SetBool("Daño", false);
                }
            }
            else if (Input.GetButton("P2_horizontal") && !empujado)
            {
                rb.velocity += new Vector2(Input.GetAxis("P2_horizontal") * speed, 0);

                animator.SetBool("Moviendose", true);
                animator.SetBool("Lanzar", false);
                animator.SetBool("Daño", false);
                if (rb.velocity.x < 0)
                {
                    sprite.flipX = false;
                }
                if (rb.velocity.x > 0)
                {
                    sprite.flipX = true;
                }
            }   
            else if (!empujado)
            {
                rb.velocity = new Vector2(0, rb.velocity.y);
                animator.SetBool("Moviendose", false);
                animator.SetBool("Lanzar", false);
                animator.SetBool("Daño", false);
            }
        }
        
    }

    /// <summary>
    /// Clamps x velocity to [-speed, speed]. This also runs during knockback, so an impulse larger
    /// than speed is cut down to speed.
    /// </summary>
    void ControlVelocity()
    {
        if (rb.velocity.x >= speed)
        {
            rb.velocity = new Vector2(speed, rb.velocity.y);
        }
        else if (rb.velocity.x <= -speed)
        {
            rb.velocity = new Vector2(-speed, rb.velocity.y);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Any collision clears the jump animation, including a hit from a bullet.
        animator.SetBool("Saltar", false);
        if (collision.gameObject.CompareTag("Bala"))
        {
            KnockBack();
            animator.SetBool("Daño", true);
            // Player 1 is pushed left by KnockBack, and this flip keeps its sprite facing right,
            // toward the side it was hit from.
            if(player == 1)
                sprite.flipX = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // muerto is only ever set to true, so after the first Muerte trigger later ones are
        // ignored for this component's lifetime.
        if (!muerto && collision.gameObject.CompareTag("Muerte"))
        {
            if (player == 1)
            {
                muerto = true;
                muerte.Play();
                // Particles spawn 3 units above the player's position.
                Instantiate(particulas, transform.position + new Vector3(0, 3, 0), Quaternion.identity);
                GameManager.gm.RestarVida(1);
            }
            else
            {
                muerto = true;
                muerte.Play();
                Instantiate(particulas, transform.position + new Vector3(0, 3, 0), Quaternion.identity);
                GameManager.gm.RestarVida(2);
            }
        }
    }

    /// <summary>
    /// ForceMode2D.Impulse applies knockback as an instant velocity change scaled by mass. Player 1
    /// goes left and player 2 goes right. Resetting timer restarts the full push even if one is
    /// already running.
    /// </summary>
    void KnockBack()
    {
        if (player == 1)
        {
            daño.Play();
            rb.AddForce(Vector2.left * knockback, ForceMode2D.Impulse);
        }
        else
        {
            daño.Play();
            rb.AddForce(Vector2.right * knockback, ForceMode2D.Impulse);
        }

        empujado = true;
        timer = 0;
    }

    public bool getEmpujado() { return empujado; } 
}
