/*
 * Moves a side-on character through its Rigidbody and lets it make charged jumps. Each physics
 * step, FixedUpdate sets horizontal speed from the Horizontal axis and pins z velocity to 0. While
 * the character is on the ground, holding Jump builds up jumpPressure, and letting go turns that
 * charge into an upward launch. canMove gates both running and jumping, and the Animator's
 * JumpPressure and onGround parameters track the state.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Player : MonoBehaviour
{
    private Animator myAnim;
    [HideInInspector]
    public Rigidbody playersRB;
    [HideInInspector]
    public bool onGround;
    /// <summary>
    /// Jump charge built up while Jump is held on the ground; zero means there is nothing to
    /// release, and on release minJump is added and the sum becomes upward speed.
    /// </summary>
    private float jumpPressure;
    public float minJump;
    public float maxJump;
    public float speed = 6f;
    [HideInInspector]
    public bool canMove = true;


    // Start is called before the first frame update
    void Start()
    {
        myAnim = GetComponent<Animator>();
        playersRB = GetComponent<Rigidbody>();
     jumpPressure = 0;
     canMove = true;

    }

    void FixedUpdate()
    {
        if(canMove)
        {

            float h = CrossPlatformInputManager.GetAxis("Horizontal");
            playersRB.velocity = new Vector3(h * speed, playersRB.velocity.y, 0);
        }



        if (onGround && canMove)
        {

            if (CrossPlatformInputManager.GetButton("Jump"))
            {
                if (jumpPressure < maxJump)
                {
                    // Inside FixedUpdate, Time.deltaTime is the fixed step, so with minJump 2 and
                    // a 0.02 s step the charge grows by 0.04 per tick; it can pass maxJump by one
                    // step before the else branch clamps it.
                    jumpPressure = jumpPressure + Time.deltaTime * minJump;
                }
                else
                {
                    jumpPressure = maxJump;
                }
                myAnim.SetFloat("JumpPressure", jumpPressure + minJump);
            }
            else if (jumpPressure > 0)
            {
                // Release: a charge of 10 with minJump 2 launches at 12 upward; x velocity is
                // zeroed for this step and is read from input again on the next.
                jumpPressure += minJump;
                playersRB.velocity = new Vector3(0, jumpPressure, 0);
                jumpPressure = 0;
                onGround = false;

                myAnim.SetFloat("JumpPressure", 0);
                myAnim.SetBool("onGround", onGround);
            }
        }
    }
    /// <summary>
    /// Only a trigger tagged ground sets onGround back to true, and only a release clears it.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == ("ground"))
        {
            onGround = true;
            myAnim.SetBool("onGround", onGround);
        }
    }

    /// <summary>
    /// Adds charge only on the frame the button goes down, so each press adds one step; on other
    /// frames any stored charge is released. Unlike FixedUpdate, it checks neither onGround nor
    /// canMove.
    /// </summary>
    public void Jump()
    {
        
        if (CrossPlatformInputManager.GetButtonDown("Jump"))
        {
            if (jumpPressure < maxJump)
            {
                jumpPressure = jumpPressure + Time.deltaTime * minJump;
            }
            else
            {
                jumpPressure = maxJump;
            }
            myAnim.SetFloat("JumpPressure", jumpPressure + minJump);
        }
        else if (jumpPressure > 0)
        {
            jumpPressure += minJump;
            playersRB.velocity = new Vector3(0, jumpPressure, 0);
            jumpPressure = 0;
            onGround = false;

            myAnim.SetFloat("JumpPressure", 0);
            myAnim.SetBool("onGround", onGround);
        }
    }
}
