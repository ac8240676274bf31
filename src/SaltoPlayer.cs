/*
 * Handles jumping and faster falling for the player object that also carries PlayerMov. Every
 * frame, Jump reads the jump button for the player number set on PlayerMov, and only jumps when
 * PlayerMov is not being pushed back and the child PisarSuelo component reports getCanJump.
 * ControlJump then adds extra downward acceleration while the body falls.
 */
using UnityEngine;

public class SaltoPlayer : MonoBehaviour
{
    private PlayerMov pm;

    private Rigidbody2D rb;
    public float jumpForce = 5.0f;
    public float fallMultiplier = 2.5f;
    private PisarSuelo ps;
    private Animator animator;
    private SpriteRenderer sprite;

    
    private void Awake()
    {
        // PisarSuelo is looked up on children, not on this object.
        ps = GetComponentInChildren<PisarSuelo>();
        rb = GetComponent<Rigidbody2D>();
        pm = GetComponent<PlayerMov>();
        animator = GetComponent<Animator>();
        sprite = GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
        Jump();

        ControlJump();
    }

    void Jump()
    {
        if (!pm.getEmpujado())
        {
            if (pm.player == 1)
            {
                if (Input.GetButtonDown("P1_Jump") && ps.getCanJump())
                {
                    // Zeroing first discards horizontal and falling velocity, so each jump starts
                    // from the same upward speed, jumpForce, however fast the player was falling.
                    rb.velocity = Vector2.zero;
                    rb.velocity += Vector2.up * jumpForce;

                    // Tells PisarSuelo that a jump was used, after the jump velocity is applied.
                    ps.restarSalto();

                    animator.SetBool("Saltar", true);
                    animator.SetBool("Lanzar", false);
                    animator.SetBool("Daño", false);
                }
            }
            else
            {
                if (Input.GetButtonDown("P2_Jump") && ps.getCanJump())
                {
                    rb.velocity = Vector2.zero;
                    rb.velocity += Vector2.up * jumpForce;

                    ps.restarSalto();

                    animator.SetBool("Saltar", true);
                    animator.SetBool("Lanzar", false);
                    animator.SetBool("Daño", false);
                }
            }

        }
    }

    void ControlJump()
    {
        if (rb.velocity.y < 0) // si esta cayendo
        {
            // This is added on top of the Rigidbody's own gravity. With fallMultiplier 2.5,
            // falling gains an extra 1.5 × Physics2D.gravity.y per second, scaled by frame time
            // because it runs in Update.
            rb.velocity += Vector2.up * Physics2D.gravity.y * (fallMultiplier - 1) * Time.deltaTime;
        }
    }
}
