using UnityEngine;

/// <summary>
/// Only one of these can sit on an object, since each would drive the same transform toward its own
/// target every frame.
/// </summary>
[DisallowMultipleComponent]
public class AutoMoveObject : MonoBehaviour
{
    // Multy Directions
    public enum MOVE_TYPE
    {
        /// <summary>
        /// The values are compared one by one in Update and Init_Move, so a new member also needs a
        /// branch in both places.
        /// </summary>
        X_MOVE = 0,
        Y_MOVE = 1,
        Z_MOVE = 2,
        XY_MOVE = 3,
        XZ_MOVE = 4,
        YZ_MOVE = 5
    }

    // LEFT - RIGHT
    public enum MOVE_DIRECTION_X
    {
        /// <summary>
        /// The values are multiplied into positions as the sign of the axis, so they must stay -1
        /// and 1.
        /// </summary>
        LEFT = -1,
        RIGHT = 1
    }

    // UP - DOWN
    public enum MOVE_DIRECTION_Y
    {
        /// <summary>
        /// As with X, the value is used as a sign: UP goes toward +MaxRangeY and DOWN toward
        /// -MaxRangeY.
        /// </summary>
        UP = 1,
        DOWN = -1
    }

    // FRONT - BACK
    public enum MOVE_DIRECTION_Z
    {
        /// <summary>
        /// TOP is the +Z end and BOTTOM the -Z end; the value is used as the sign of that axis.
        /// </summary>
        TOP = 1,
        BOTTOM = -1
    }

    // Variables -------------------------
    // Move type init 
    public AutoMoveObject.MOVE_TYPE moveType;
    /// <summary>
    /// Setting these in the inspector picks the first leg unless randomDirection overrides them in
    /// Start.
    /// </summary>
    public AutoMoveObject.MOVE_DIRECTION_X moveDirectionX = AutoMoveObject.MOVE_DIRECTION_X.RIGHT;
    public AutoMoveObject.MOVE_DIRECTION_Y moveDirectionY = AutoMoveObject.MOVE_DIRECTION_Y.DOWN;
    public AutoMoveObject.MOVE_DIRECTION_Z moveDirectionZ = AutoMoveObject.MOVE_DIRECTION_Z.TOP;

    // Move speed init
    [SerializeField, Range(1f, 30f)]
    private float moveSpeed = 10;

    // Origin position
    private Vector3 originPosition;

    // Target position
    private Vector3 targetPosition;

    // Random position init
    public bool randomPostion = false;
    /// <summary>
    /// With randomSpeed, Start draws a speed between 0.1 and the inspector speed, so the inspector
    /// value is the upper limit.
    /// </summary>
    public bool randomSpeed = false;
    /// <summary>
    /// With randomDirection, each axis in use picks its sign with equal odds in Start.
    /// </summary>
    public bool randomDirection = false;

    // X axis
    public float MaxRangeX = 3.2f;

    // Y axis
    public float MaxRangeY = 5.5f;

    // Z axis
    public float MaxRangeZ = 5.5f;

    // Direction const
    private int dirConstX = 1;
    /// <summary>
    /// These hold the sign (-1 or 1) of the matching direction, and are set only in Init_Move.
    /// </summary>
    private int dirConstY = 1;
    private int dirConstZ = 1;


    //-------------------------------
    // Adavce functions
    private void Awake()
    {
        // Save original position of this transform object 
        originPosition = this.transform.position;
    }

    // Use this for initialization
    private void Start()
    {
        // This runs in Start, after Awake has stored originPosition, so axes that are not moving
        // can be pinned to the starting value.
        Init_Move();
    }

    // Update
    private void Update()
    {
        // The bounds check runs before the step, so a turn made this frame already moves toward
        // the new target.
        if (this.moveType == AutoMoveObject.MOVE_TYPE.X_MOVE)
        {
            // Move around X axis
            this.CheckMoveX();
        }
        else if (this.moveType == AutoMoveObject.MOVE_TYPE.Y_MOVE)
        {
            // Move around Y axis
            this.CheckMoveY();
        }
        else if (this.moveType == AutoMoveObject.MOVE_TYPE.Z_MOVE)
        {
            // Move around Z axis
            this.CheckMoveZ();
        }
        else if (this.moveType == AutoMoveObject.MOVE_TYPE.XY_MOVE)
        {
            // Move around X - Y axis
            this.CheckMoveXY();
        }
        else if (this.moveType == AutoMoveObject.MOVE_TYPE.XZ_MOVE)
        {
            // Move around X - Z axis
            this.CheckMoveXZ();
        }
        else if (this.moveType == AutoMoveObject.MOVE_TYPE.YZ_MOVE)
        {
            // Move around Y - Z axis
            this.CheckMoveYZ();
        }

        // This runs for every moveType, so the object always steps toward targetPosition even when
        // no branch above matched.
        this.MoveGO();
    }


    //-------------------------------
    // Init move function
    private void Init_Move()
    {
        // This replaces moveSpeed, so the drawn value is used for the whole life of the object.
        // For example, 10 becomes a value from 0.1 to 10.
        if (this.randomSpeed)
        {
            // The float overload can return either end of the range. The lower end can be below
            // the Range attribute's 1, because the attribute only limits the inspector.
            this.moveSpeed = UnityEngine.Random.Range(0.1f, moveSpeed);
        }

        // The limits are centred on world zero, not on originPosition. With MaxRangeX 3.2 the
        // object runs between x = -3.2 and 3.2 wherever it was placed.
        if (this.moveType == AutoMoveObject.MOVE_TYPE.X_MOVE)
        {
            // Random position around X axis
            if (this.randomPostion == true)
            {
                // Random start position
                this.transform.position = new Vector3(UnityEngine.Random.Range(-MaxRangeX, MaxRangeX), this.transform.position.y, originPosition.z);
            }

            // The int overload of Random.Range leaves out its max, so it returns -1 or 0 and each
            // side has a one-in-two chance.
            if (this.randomDirection == true)
            {
                // Random direction
                if (UnityEngine.Random.Range(-1, 1) < 0)
                {
                    this.moveDirectionX = AutoMoveObject.MOVE_DIRECTION_X.LEFT;
                }
                else
                {
                    this.moveDirectionX = AutoMoveObject.MOVE_DIRECTION_X.RIGHT;
                }
            }

            // Direction around X axis
            dirConstX = (int)(moveDirectionX);

            // Target position x
            this.targetPosition = new Vector3((MaxRangeX + 0.1f) * dirConstX, originPosition.y, originPosition.z);
        }
        else if (this.moveType == AutoMoveObject.MOVE_TYPE.Y_MOVE)
        {
            // Random position around Y axis
            if (this.randomPostion == true)
            {
                // Random start position
                this.transform.position = new Vector3(this.transform.position.x, UnityEngine.Random.Range(-MaxRangeY, MaxRangeY), originPosition.z);
            }

            // Random.Range(-1, 1) returns -1 or 0, so DOWN and UP are equally likely.
            if (this.randomDirection == true)
            {
                // Random direction
                if (UnityEngine.Random.Range(-1, 1) < 0)
                {
                    this.moveDirectionY = AutoMoveObject.MOVE_DIRECTION_Y.DOWN;
                }
                else
                {
                    this.moveDirectionY = AutoMoveObject.MOVE_DIRECTION_Y.UP;
                }
            }

            // Speed direction around Y axis
            dirConstY = (int)(moveDirectionY);

            // Target position Y
            this.targetPosition = new Vector3(originPosition.x, (MaxRangeY + 0.1f) * dirConstY, originPosition.z);
        }
        else if (this.moveType == AutoMoveObject.MOVE_TYPE.Z_MOVE)
        {
            // Random position around Z axis
            if (this.randomPostion == true)
            {
                // Random start position
                this.transform.position = new Vector3(this.transform.position.x, originPosition.y, UnityEngine.Random.Range(-MaxRangeZ, MaxRangeZ));
            }

            // A result of -1 picks BOTTOM and 0 picks TOP, one chance in two each.
            if (this.randomDirection == true)
            {
                // Random direction
                if (UnityEngine.Random.Range(-1, 1) < 0)
                {
                    this.moveDirectionZ = AutoMoveObject.MOVE_DIRECTION_Z.BOTTOM;
                }
                else
                {
                    this.moveDirectionZ = AutoMoveObject.MOVE_DIRECTION_Z.TOP;
                }
            }

            // Speed direction around Z axis
            dirConstZ = (int)(moveDirectionZ);

            // Target position Z
            this.targetPosition = new Vector3(originPosition.x, originPosition.y, (MaxRangeZ + 0.1f) * dirConstZ);
        }
        else if (this.moveType == AutoMoveObject.MOVE_TYPE.XY_MOVE)
        {
            // Random position around X - Y axis
            if (this.randomPostion == true)
            {
                // Random start position
                this.transform.position = new Vector3(UnityEngine.Random.Range(-MaxRangeX, MaxRangeX), UnityEngine.Random.Range(-MaxRangeY, MaxRangeY), originPosition.z);
            }

            // The X and Y signs are drawn separately, so the first leg can start toward any of the
            // four corners.
            if (this.randomDirection == true)
            {
                // Random direction
                if (UnityEngine.Random.Range(-1, 1) < 0)
                {
                    this.moveDirectionX = AutoMoveObject.MOVE_DIRECTION_X.LEFT;
                }
                else
                {
                    this.moveDirectionX = AutoMoveObject.MOVE_DIRECTION_X.RIGHT;
                }
                if (UnityEngine.Random.Range(-1, 1) < 0)
                {
                    this.moveDirectionY = AutoMoveObject.MOVE_DIRECTION_Y.DOWN;
                }
                else
                {
                    this.moveDirectionY = AutoMoveObject.MOVE_DIRECTION_Y.UP;
                }
            }

            // Direction around X axis
            dirConstX = (int)(moveDirectionX);
            // Direction around Y axis
            dirConstY = (int)(moveDirectionY);

            // Target position X - Y
            this.targetPosition = new Vector3((MaxRangeX + 0.1f) * dirConstX, (MaxRangeY + 0.1f) * dirConstY, originPosition.z);
        }
        else if (this.moveType == AutoMoveObject.MOVE_TYPE.XZ_MOVE)
        {
            // Random position around X - Z axis
            if (this.randomPostion == true)
            {
                // Random start position
                this.transform.position = new Vector3(UnityEngine.Random.Range(-MaxRangeX, MaxRangeX), originPosition.y, UnityEngine.Random.Range(-MaxRangeZ, MaxRangeZ));
            }

            // The mapping here is the reverse of the Z_MOVE branch, but each sign still has one
            // chance in two.
            if (this.randomDirection == true)
            {
                // Random direction
                if (UnityEngine.Random.Range(-1, 1) < 0)
                {
                    this.moveDirectionX = AutoMoveObject.MOVE_DIRECTION_X.LEFT;
                }
                else
                {
                    this.moveDirectionX = AutoMoveObject.MOVE_DIRECTION_X.RIGHT;
                }
                if (UnityEngine.Random.Range(-1, 1) < 0)
                {
                    this.moveDirectionZ = AutoMoveObject.MOVE_DIRECTION_Z.TOP;
                }
                else
                {
                    this.moveDirectionZ = AutoMoveObject.MOVE_DIRECTION_Z.BOTTOM;
                }
            }

            // Direction around X axis
            dirConstX = (int)(moveDirectionX);
            // Direction around Z axis
            dirConstZ = (int)(moveDirectionZ);

            // Target position X - Z
            this.targetPosition = new Vector3((MaxRangeX + 0.1f) * dirConstX, originPosition.y, (MaxRangeZ + 0.1f) * dirConstZ);
        }
        else if (this.moveType == AutoMoveObject.MOVE_TYPE.YZ_MOVE)
        {
            // Random position around Y - Z axis
            if (this.randomPostion == true)
            {
                // Random start position
                this.transform.position = new Vector3(originPosition.x, UnityEngine.Random.Range(-MaxRangeY, MaxRangeY), UnityEngine.Random.Range(-MaxRangeZ, MaxRangeZ));
            }

            // The draws are independent, so any mix of Y and Z signs can come out.
            if (this.randomDirection == true)
            {
                // Random direction
                if (UnityEngine.Random.Range(-1, 1) < 0)
                {
                    this.moveDirectionY = AutoMoveObject.MOVE_DIRECTION_Y.UP;
                }
                else
                {
                    this.moveDirectionY = AutoMoveObject.MOVE_DIRECTION_Y.DOWN;
                }
                if (UnityEngine.Random.Range(-1, 1) < 0)
                {
                    this.moveDirectionZ = AutoMoveObject.MOVE_DIRECTION_Z.TOP;
                }
                else
                {
                    this.moveDirectionZ = AutoMoveObject.MOVE_DIRECTION_Z.BOTTOM;
                }
            }

            // Direction around Y axis
            dirConstY = (int)(moveDirectionY);
            // Direction around Z axis
            dirConstZ = (int)(moveDirectionZ);

            // Target position Y - Z
            this.targetPosition = new Vector3(originPosition.x, (MaxRangeY + 0.1f) * dirConstY, (MaxRangeZ + 0.1f) * dirConstZ);
        }
    }

    //-------------------------------
    // Move GO function
    private void MoveGO()
    {
        // Speed normalization ~ Time.deltaTime
        this.transform.position = Vector3.MoveTowards(this.transform.position, targetPosition,
            moveSpeed * Time.deltaTime);
    }


    //-------------------------------
    // Check move in X direction
    private void CheckMoveX()
    {
        // MaxRange X to right position
        if (this.MaxRangeX < this.transform.position.x && moveDirectionX == MOVE_DIRECTION_X.RIGHT)
        {
            // This snaps back onto the limit, because the step that crossed it may have gone up to
            // 0.1 past it.
            this.transform.position = new Vector3((int)(moveDirectionX) * MaxRangeX,
                this.transform.position.y, originPosition.z);

            // The direction must change before the target is rebuilt, because the new target takes
            // its sign from moveDirectionX.
            this.moveDirectionX = MOVE_DIRECTION_X.LEFT;

            // Reset target postion x
            this.targetPosition = new Vector3((MaxRangeX + 0.1f) * (int)(moveDirectionX),
                this.targetPosition.y, originPosition.z);
        }
        // MaxRange X to left position
        if ((-this.MaxRangeX) > this.transform.position.x && this.moveDirectionX == MOVE_DIRECTION_X.LEFT)
        {
            // The direction test makes sure a turn happens only once per crossing. After turning,
            // the object heads back inside and cannot trigger the opposite branch in the same
            // frame.
            this.transform.position = new Vector3((int)(moveDirectionX) * MaxRangeX,
                this.transform.position.y, originPosition.z);

            this.moveDirectionX = MOVE_DIRECTION_X.RIGHT;

            // Reset target postion x
            this.targetPosition = new Vector3((MaxRangeX + 0.1f) * (int)(moveDirectionX),
                this.targetPosition.y, originPosition.z);
        }
    }


    //-------------------------------
    // Check move in Y direction
    private void CheckMoveY()
    {
        //  MaxRangeY to UP
        if (MaxRangeY < this.transform.position.y && moveDirectionY == MOVE_DIRECTION_Y.UP)
        {
            // This clamps y to +MaxRangeY before turning back down.
            this.transform.position = new Vector3(this.transform.position.x,
                (int)(moveDirectionY) * MaxRangeY, originPosition.z);

            this.moveDirectionY = MOVE_DIRECTION_Y.DOWN;

            // Reset target postion y
            this.targetPosition = new Vector3(this.targetPosition.x,
                (MaxRangeY + 0.1f) * (int)(moveDirectionY), originPosition.z);
        }
        // MaxRangeY to DOWN
        if ((-this.MaxRangeY) > this.transform.position.y && moveDirectionY == MOVE_DIRECTION_Y.DOWN)
        {
            // The sign is still DOWN here, so the product gives -MaxRangeY, the lower limit.
            this.transform.position = new Vector3(this.transform.position.x,
                (int)(moveDirectionY) * MaxRangeY, originPosition.z);

            this.moveDirectionY = MOVE_DIRECTION_Y.UP;

            // Reset target postion y
            this.targetPosition = new Vector3(this.targetPosition.x,
                (MaxRangeY + 0.1f) * (int)(moveDirectionY), originPosition.z);
        }
    }


    //-------------------------------
    // Check move in Z direction
    private void CheckMoveZ()
    {
        //  MaxRangeZ to TOP
        if (MaxRangeZ < this.transform.position.z && moveDirectionZ == MOVE_DIRECTION_Z.TOP)
        {
            // This clamps z to the +Z limit before the turn. Y is pinned to its starting value.
            this.transform.position = new Vector3(this.transform.position.x,
                originPosition.y, (int)(moveDirectionZ) * MaxRangeZ);

            this.moveDirectionZ = MOVE_DIRECTION_Z.BOTTOM;

            // Reset target postion z
            this.targetPosition = new Vector3(this.transform.position.x,
                originPosition.y, (MaxRangeZ + 0.1f) * (int)(moveDirectionZ));
        }
        // MaxRangeZ to BOTTOM
        if ((-this.MaxRangeZ) > this.transform.position.z && moveDirectionZ == MOVE_DIRECTION_Z.BOTTOM)
        {
            // (int)BOTTOM is -1, so z becomes -MaxRangeZ.
            this.transform.position = new Vector3(this.transform.position.x,
                originPosition.y, (int)(moveDirectionZ) * MaxRangeZ);

            this.moveDirectionZ = MOVE_DIRECTION_Z.TOP;

            // Reset target postion z
            this.targetPosition = new Vector3(this.targetPosition.x,
                originPosition.y, (MaxRangeZ + 0.1f) * (int)(moveDirectionZ));
        }
    }


    //-------------------------------
    // Check move in XY direction
    private void CheckMoveXY()
    {
        // MaxRange X to right position
        if (this.MaxRangeX < this.transform.position.x && moveDirectionX == MOVE_DIRECTION_X.RIGHT)
        {
            // Each axis is tested on its own. A corner hit can turn both X and Y in the same
            // frame, and the second rebuild uses the already changed X sign.
            this.transform.position = new Vector3((int)(moveDirectionX) * MaxRangeX,
                this.transform.position.y, originPosition.z);

            this.moveDirectionX = MOVE_DIRECTION_X.LEFT;

            // Reset target postion x, y
            this.targetPosition = new Vector3((MaxRangeX + 0.1f) * (int)(moveDirectionX),
                (MaxRangeY + 0.1f) * (int)(moveDirectionY), originPosition.z);
        }
        //  MaxRangeY to UP
        if (MaxRangeY < this.transform.position.y && moveDirectionY == MOVE_DIRECTION_Y.UP)
        {
            // X keeps its current value and only y is clamped to the top limit.
            this.transform.position = new Vector3(this.transform.position.x,
                (int)(moveDirectionY) * MaxRangeY, originPosition.z);

            this.moveDirectionY = MOVE_DIRECTION_Y.DOWN;

            // Reset target postion x, y
            this.targetPosition = new Vector3((MaxRangeX + 0.1f) * (int)(moveDirectionX),
                (MaxRangeY + 0.1f) * (int)(moveDirectionY), originPosition.z);
        }
        // MaxRange X to left position
        if ((-this.MaxRangeX) > this.transform.position.x && this.moveDirectionX == MOVE_DIRECTION_X.LEFT)
        {
            // The whole target is rebuilt from both current signs, so the other axis keeps its
            // heading.
            this.transform.position = new Vector3((int)(moveDirectionX) * MaxRangeX,
                this.transform.position.y, originPosition.z);

            this.moveDirectionX = MOVE_DIRECTION_X.RIGHT;

            // Reset target postion x, y
            this.targetPosition = new Vector3((MaxRangeX + 0.1f) * (int)(moveDirectionX),
                (MaxRangeY + 0.1f) * (int)(moveDirectionY), originPosition.z);
        }
        //  MaxRangeY to DOWN
        if ((-this.MaxRangeY) > this.transform.position.y && moveDirectionY == MOVE_DIRECTION_Y.DOWN)
        {
            // Y snaps to -MaxRangeY, then the sign changes to UP.
            this.transform.position = new Vector3(this.transform.position.x,
                (int)(moveDirectionY) * MaxRangeY, originPosition.z);

            this.moveDirectionY = MOVE_DIRECTION_Y.UP;

            // Reset target postion x, y
            this.targetPosition = new Vector3((MaxRangeX + 0.1f) * (int)(moveDirectionX),
                (MaxRangeY + 0.1f) * (int)(moveDirectionY), originPosition.z);
        }

    }


    //-------------------------------
    // Check move in XZ direction
    private void CheckMoveXZ()
    {
        // MaxRange X to right position
        if (this.MaxRangeX < this.transform.position.x && moveDirectionX == MOVE_DIRECTION_X.RIGHT)
        {
            // Y is held at originPosition.y, so the movement stays in the X-Z plane.
            this.transform.position = new Vector3((int)(moveDirectionX) * MaxRangeX,
                originPosition.y, this.transform.position.z);

            this.moveDirectionX = MOVE_DIRECTION_X.LEFT;

            // Reset target postion x, z
            this.targetPosition = new Vector3((MaxRangeX + 0.1f) * (int)(moveDirectionX),
                originPosition.y, (MaxRangeZ + 0.1f) * (int)(moveDirectionZ));
        }
        //  MaxRangeZ to TOP
        if (MaxRangeZ < this.transform.position.z && moveDirectionZ == MOVE_DIRECTION_Z.TOP)
        {
            // This clamps to +MaxRangeZ while keeping the current x.
            this.transform.position = new Vector3(this.transform.position.x,
                originPosition.y, (int)(moveDirectionZ) * MaxRangeZ);

            this.moveDirectionZ = MOVE_DIRECTION_Z.BOTTOM;

            // Reset target postion x, z
            this.targetPosition = new Vector3((MaxRangeX + 0.1f) * (int)(moveDirectionX),
                originPosition.y, (MaxRangeZ + 0.1f) * (int)(moveDirectionZ));
        }
        // MaxRange X to left position
        if ((-this.MaxRangeX) > this.transform.position.x && this.moveDirectionX == MOVE_DIRECTION_X.LEFT)
        {
            // This snaps to -MaxRangeX before turning right.
            this.transform.position = new Vector3((int)(moveDirectionX) * MaxRangeX,
                originPosition.y, this.transform.position.z);

            this.moveDirectionX = MOVE_DIRECTION_X.RIGHT;

            // Reset target postion x, z
            this.targetPosition = new Vector3((MaxRangeX + 0.1f) * (int)(moveDirectionX),
                originPosition.y, (MaxRangeZ + 0.1f) * (int)(moveDirectionZ));
        }
        // MaxRangeZ to BOTTOM
        if ((-this.MaxRangeZ) > this.transform.position.z && moveDirectionZ == MOVE_DIRECTION_Z.BOTTOM)
        {
            // This snaps to -MaxRangeZ before turning toward TOP.
            this.transform.position = new Vector3(this.transform.position.x,
                originPosition.y, (int)(moveDirectionZ) * MaxRangeZ);

            this.moveDirectionZ = MOVE_DIRECTION_Z.TOP;

            // Reset target postion x, z
            this.targetPosition = new Vector3((MaxRangeX + 0.1f) * (int)(moveDirectionX),
                originPosition.y, (MaxRangeZ + 0.1f) * (int)(moveDirectionZ));
        }

    }


    //-------------------------------
    // Check move in YZ direction
    private void CheckMoveYZ()
    {
        //  MaxRangeY to UP
        if (MaxRangeY < this.transform.position.y && moveDirectionY == MOVE_DIRECTION_Y.UP)
        {
            // X is held at originPosition.x, so the movement stays in the Y-Z plane.
            this.transform.position = new Vector3(originPosition.x,
                (int)(moveDirectionY) * MaxRangeY, this.transform.position.z);

            this.moveDirectionY = MOVE_DIRECTION_Y.DOWN;

            // Reset target postion y, z
            this.targetPosition = new Vector3(originPosition.x,
                (MaxRangeY + 0.1f) * (int)(moveDirectionY), (MaxRangeZ + 0.1f) * (int)(moveDirectionZ));
        }
        //  MaxRangeZ to TOP
        if (MaxRangeZ < this.transform.position.z && moveDirectionZ == MOVE_DIRECTION_Z.TOP)
        {
            // This clamps z to the upper limit while keeping y.
            this.transform.position = new Vector3(originPosition.x,
                this.transform.position.y, (int)(moveDirectionZ) * MaxRangeZ);

            this.moveDirectionZ = MOVE_DIRECTION_Z.BOTTOM;

            // Reset target postion y, z
            this.targetPosition = new Vector3(originPosition.x,
                (MaxRangeY + 0.1f) * (int)(moveDirectionY), (MaxRangeZ + 0.1f) * (int)(moveDirectionZ));
        }
        // MaxRangeY to DOWN
        if ((-this.MaxRangeY) > this.transform.position.y && moveDirectionY == MOVE_DIRECTION_Y.DOWN)
        {
            // This snaps to -MaxRangeY before turning up.
            this.transform.position = new Vector3(originPosition.x,
                (int)(moveDirectionY) * MaxRangeY, this.transform.position.z);

            this.moveDirectionY = MOVE_DIRECTION_Y.UP;

            // Reset target postion y, z
            this.targetPosition = new Vector3(originPosition.x,
                (MaxRangeY + 0.1f) * (int)(moveDirectionY), (MaxRangeZ + 0.1f) * (int)(moveDirectionZ));
        }
        // MaxRangeZ to BOTTOM
        if ((-this.MaxRangeZ) > this.transform.position.z && moveDirectionZ == MOVE_DIRECTION_Z.BOTTOM)
        {
            // This snaps to -MaxRangeZ before turning toward TOP.
            this.transform.position = new Vector3(originPosition.x,
                this.transform.position.y, (int)(moveDirectionZ) * MaxRangeZ);

            this.moveDirectionZ = MOVE_DIRECTION_Z.TOP;

            // Reset target postion y, z
            this.targetPosition = new Vector3(originPosition.x,
                (MaxRangeY + 0.1f) * (int)(moveDirectionY), (MaxRangeZ + 0.1f) * (int)(moveDirectionZ));
        }
    }
}
