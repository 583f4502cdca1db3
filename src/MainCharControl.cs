using UnityEngine;

public class MainCharControl : MonoBehaviour {
    public Animator anim;
    public bool isDead;
    public enum Move {Stand, Left, Right};
    public enum MoveOrder {None, Left, Right, Sit};

    public bool grounded;
    public GroundCollider groundCollider;

	[SerializeField, Range(0,3)] private float maxSpeed = 2.25f;
	public float maxJumpSpeed = 6f;
	private bool facingRight = true;
    
    public bool isPush;
    public Transform[] pushChecks;
    private float pushRadius = 0.5f;
    public LayerMask whatCanPush;
    public GameObject pushCollider;

	public Move moveState = Move.Stand;
	public bool isJump = false;
    
    private Vector2 moveVeloL,moveVeloR,moveVeloS,moveJump;
    public float move = 0f;

    private Vector2 forceL, forceR, forceJ, forceP;
    public float moveJumpX = 1f;
    public float jumpForce = 35f;

    #region control swipe
    public MoveOrder curOrder = MoveOrder.None;
    private bool isDrag;
    private Vector2 lastInput, firstInput;
    private Quaternion startRotate;
    public float lastMove = 1f;
    public Rigidbody2D moveGround;
    public bool isControlButton = true;
    #endregion
    #region control by swip
    private Vector2 input,originAxis,deltaAxis;
    private float deltaThresh = 0.2f;
    private float jumpY = 1f;
    #endregion
    public bool isActive = true;
    private bool isGravityUp;
    public bool onAir = false, isFall = false;
    private Vector2 temp = new Vector2();

    public LayerMask whatCantPush;
    public bool isCantPush;
    
    // Use this for initialization
    void Start () {

        moveVeloL = new Vector2 (0f,0f);
        moveVeloR = new Vector2 (0f,0f);
        moveVeloS = new Vector2 (0f,0f);
        moveJump = new Vector2 (0f,0f);

        moveJump.y = maxJumpSpeed;
        moveVeloR.x = maxSpeed;
        moveVeloL.x = -1f*maxSpeed;

        move = 0f;
        isDrag = false;
        lastInput = new Vector2(0,0);
        firstInput = new Vector2(0,0);

        float rateU = 15f;
        forceJ = new Vector2 (0, jumpForce);
        forceL = new Vector2 (-1f*rateU, 0);
        forceR = new Vector2 (1f*rateU, 0);
        forceP = new Vector2 (50f, 0);

        temp = new Vector2();
        deltaAxis = new Vector2(Camera.main.orthographicSize*Camera.main.aspect,Camera.main.orthographicSize);
        startRotate = transform.rotation;

        mainCam = Camera.main;
        isControlButton = true;
    }
    private void Update() {
        #if UNITY_WP8 || UNITY_ANDROID
        if(Input.GetKeyDown(KeyCode.Escape)) {
            Application.LoadLevel("menu");
            return ; 
        }
        #endif
        if(isDead)
            return ;
        if (Input.GetButton("Fire1")) {
            if(!isControlButton){
                originAxis = (Vector2)Camera.main.transform.position - deltaAxis;
                input = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) - originAxis;
                if(!isDrag) {
                    isDrag = true;
                    lastInput = input;
                    firstInput = input;
                }else{
                    handleDrag(input, input-lastInput,input-firstInput);
                    lastInput = input;
                }
            }
        }

        if (Input.GetMouseButtonUp(0)) {
            stopRun();
        }
    // dragDeltaFirst.y determine JUMP
        if( Input.touchCount>0 && !isControlButton ){
            originAxis = (Vector2)Camera.main.transform.position - deltaAxis;
            input = (Vector2)Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position)- originAxis;
            if (Input.GetTouch(0).phase.Equals(TouchPhase.Began)) {
                isDrag = true;
                lastInput = input;
                firstInput = input;
            } else if (Input.GetTouch(0).phase.Equals(TouchPhase.Moved)) {
                // Handle finger movements based on touch phase.
                handleDrag(input, input-lastInput,input-firstInput);
                lastInput = input;
            } else if (Input.GetTouch(0).phase.Equals(TouchPhase.Ended)) {
                // Detect touch ending.
                isDrag = false;
                stopRun();
            }
            if(Input.touchCount > 1 && Input.GetTouch(1).phase.Equals(TouchPhase.Began)){
                setJump();
            }
        }

    }
    public void stopRun(){
        if(isDrag) {
            isDrag = false;
        }
        if(grounded) {
            if(curOrder != MoveOrder.None)
                curOrder = MoveOrder.None;
            if(moveState != Move.Stand )
                moveState = Move.Stand;
            if(move != 0f)
                move = 0f;
        }
    }
    private void setIsGravityUp(bool isGUp) {
        isGravityUp = isGUp;
    }
    private void setIsDead(bool _isDead) {
        isDead = _isDead;
        if(isDead) {
            move = 0;
            isJump = false;
            isPush = false;
            isCantPush = false;
            moveState = Move.Stand;
            curOrder = MoveOrder.None;
        }
    }
    #region move function
    public void setMoveRight() {
        move = 1f;
        lastMove = move;
        moveState = Move.Right;
        if(grounded) {
            rigidbody2D.AddForce(forceR);
            if(isPush) {
                rigidbody2D.AddForce(forceP);
            }
        }
    }
    public void setMoveLeft() {
        move = -1f;
        lastMove = move;
        moveState = Move.Left;
        if(grounded) {
            rigidbody2D.AddForce(forceL);
            if(isPush) {
                rigidbody2D.AddForce(forceP*move);
            }
        }
    }
    #endregion
    void FixedUpdate () {
        if(isDead)
            return ;
        if( rigidbody2D.velocity.y > 0.1f || rigidbody2D.velocity.y < -0.1f) {
            if(!grounded ) {
                isJump = true;
                move = 0;
            }
        }else {
            isJump = false;
        }
        onAir = groundCollider.onAir;
        grounded  = groundCollider.grounded ;
        checkPush();
        setColliderPush();
        anim.SetBool("isPush", isPush);
        anim.SetBool ("Ground", grounded );
        anim.SetBool ("isJump", isJump);
        anim.SetFloat ("vSpeed",rigidbody2D.velocity.y);
        anim.SetFloat ("Speed", Mathf.Abs(move));
        if( !isActive )
            return ;
        if(!isJump && !grounded) {
        } else 
        if (isFall) {
            isFall = false;
        }
        switch(curOrder) {
            case MoveOrder.Right :
                setMoveRight();
                break;
            case MoveOrder.Left :
                setMoveLeft();
                break;
        }
        if(isJump) {
            moveJump.x = rigidbody2D.velocity.x;
            if(Mathf.Abs(moveJump.x) < moveJumpX) {
                moveJump.x = moveJumpX*lastMove;
            }
            if (rigidbody2D.velocity.y >= moveJump.y){ 
                rigidbody2D.velocity = moveJump;
            }  
        }
        switch(moveState) {
            case Move.Right:
                moveVeloR.y = rigidbody2D.velocity.y;
                if (rigidbody2D.velocity.x >= moveVeloR.x){
                    rigidbody2D.velocity = moveVeloR;
                }
                break;
            case Move.Left:
                moveVeloL.y = rigidbody2D.velocity.y;
                if (rigidbody2D.velocity.x <= moveVeloL.x){
                    rigidbody2D.velocity = moveVeloL;
                }
                break;
            case Move.Stand:
                moveVeloS.y = rigidbody2D.velocity.y;
                rigidbody2D.velocity = moveVeloS;
                break;
        }
        if(isFall) {
            temp.x = rigidbody2D.velocity.x*0.8f;
            temp.y = rigidbody2D.velocity.y;
            rigidbody2D.velocity = temp ;
        }
        if(moveGround != null) {
            rigidbody2D.velocity += moveGround.velocity;
        }
        
        
        if(grounded ) { 
            if ( !isGravityUp ) {
                if (move > 0 && !facingRight || move < 0 && facingRight){
                    flip ();
                }
            }else 
            {
                if (move < 0 && !facingRight || move > 0 && facingRight){
                    flip ();
                }
            }
        }

        
    }
    public void setStopJump(){
        move = 0f;
        isJump = false;
        moveState = Move.Stand;
        curOrder = MoveOrder.None;
        onAir = false;
        groundCollider.onAir = onAir;
    }
    public void deActive(){
        isActive = false;
        if(!isJump) {
            setStopJump();
        } 
        rigidbody2D.velocity = Vector3.zero;
    }
    public void resetControl(){ 
        isActive = true;
    }
    private void setColliderPush() {
        if((isPush || isCantPush) ) {
            if(pushCollider) {
                pushCollider.collider2D.isTrigger = false ;            
            }
        }else{
                
            if(pushCollider) {
                pushCollider.collider2D.isTrigger = true ;
            }
        }
    }
    private void  checkPush( ) {
        if(move == 0f || isDead) {
            
            isPush = false;
            isCantPush = false;
            return ;
        }
        foreach( Transform pushCheck in pushChecks) {
            isCantPush = Physics2D.Raycast(pushCheck.position, move*Vector2.right, pushRadius, whatCantPush).collider != null;
            if(isCantPush)
                break;
        }
        foreach( Transform pushCheck in pushChecks) {
            isPush = Physics2D.Raycast(pushCheck.position, move*Vector2.right, pushRadius, whatCanPush ).collider != null;
            if(isPush)
                break;
        }
    }
    private void flip() {
        facingRight = !facingRight;
        theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }
    public void setJump() {
        if (grounded && !isJump ) {
            if(isPush) {
                isPush = false;
                setColliderPush();
            }
            if(isCantPush) {
                isCantPush = false;
                setColliderPush();
            }
            rigidbody2D.AddForce  (new Vector2(0f, jumpForce));
        }
    }

    private Vector3 theScale = new Vector3();
    private Camera mainCam;
    #region handle input when control by swipe
    private void handleDrag(Vector2 inputPos, Vector2 dragDelta, Vector2 dragDeltaFirst) {
        if( !isActive )
            return ;
            jumpY = mainCam.orthographicSize / 6f;
        deltaThresh = mainCam.orthographicSize*mainCam.aspect / 20f;
        if(dragDeltaFirst.y > jumpY) {
            setJump();
            firstInput.y = input.y;        
            return ;
        }else{
            if(dragDeltaFirst.y < -jumpY)
                firstInput.y = input.y;
        }
        if(isJump)
            return ;
        if(!grounded)
            return;
        if(dragDeltaFirst.x > deltaThresh) {
            firstInput.x = input.x;
            curOrder = MoveOrder.Right;
        }else
        if(dragDeltaFirst.x < -deltaThresh) {
            firstInput.x = input.x;
            curOrder = MoveOrder.Left;
        }
    }
    #endregion
}
