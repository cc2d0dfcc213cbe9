/*
 * Moves one enemy ship along a scripted path chosen by moveType. OnEnable places it from its index
 * enemyCount through Initialize, gives it a new weapon and registers it with EnemyController when
 * isPowerUp is set; Update then runs EnemyMovement every frame. Groups other than 7 and 8 step
 * through phases kept in turnCount, going from an entry path to a steered curve and, for most, a
 * straight descent, and firing at phase changes. The position, angle, centerPoint and radius
 * fields are scratch shared by both methods: position is first a spawn point and later a per-frame
 * target. OnDisable clears this state so the same object can be enabled again as a new ship.
 */
using UnityEngine;

/// <summary>
/// enemyCount is the ship's index within its formation. It only feeds offsets: spawn spacing in
/// groups 1, 2 and 7 to 13, column and row through % 3 and / 3, speed in groups 1 and 2, and the
/// phase 1 target in groups 11 to 13. angle holds two degree counters fed to Cos and Sin, turnCount
/// is the phase (0 entry, 1 curve, 2 descent), and centerPoint and radius are used only by groups 9
/// and 10.
/// </summary>
public class EnemyShip : MonoBehaviour {

    /// <summary>
    /// 무기
    /// </summary>
    private IWeapon weapon;

    /// <summary>
    /// 움직임
    /// </summary>
    public MoveType moveType;

    /// <summary>
    /// 현재 적 그룹번호 (모든 그룹) >> 적종류 (현재 그룹)
    /// </summary>
    public int enemyCount;

    /// <summary>
    /// 파워업 여부
    /// </summary>
    public bool isPowerUp;

    /// <summary>
    /// 턴 체크
    /// </summary>
    private int turnCount;

    /// <summary>
    /// 각도 벡터
    /// </summary>
    private Vector2 angle;

    /// <summary>
    /// 중심 좌표
    /// </summary>
    private Vector2 centerPoint;

    /// <summary>
    /// 비행기 위치 벡터
    /// </summary>
    private Vector3 position;

    /// <summary>
    /// 속도 조절
    /// </summary>
    private float velocityFactor;

    /// <summary>
    /// 반지름
    /// </summary>
    private float radius;

    /// <summary>
    /// Runs before the first Update after each enable, so moveType, enemyCount and isPowerUp must
    /// already hold this spawn's values. OnDisable sets enemyCount back to 0 and isPowerUp to false
    /// but keeps moveType.
    /// </summary>
    protected void OnEnable()
    {
        #region 초기화
        // Restarts the phase machine so every pattern begins with its entry path instead of
        // jumping to a curve or descent.
        turnCount = 0;

        // Must run before any EnemyMovement call: groups 3 to 6 read angle here as their starting
        // sweep, and groups 1, 2 and 7 to 13 need the spawn transform it writes.
        Initialize();
        #endregion

        #region 무기 획득
        // A new weapon object is built on every enable and bound to this GameObject. EnemyMovement
        // calls Shoot only at phase changes: once for groups 1, 2 and 9 to 13, twice for groups 3
        // to 6, and never for groups 7 and 8.
        weapon = new EnemyMechineGun(gameObject);
        #endregion

        // Pairs with RemovePowerUpEnemy in OnDisable. That call is made only while isPowerUp is
        // still true, so clearing the flag between enable and disable makes OnDisable skip the
        // removal.
        if (this.isPowerUp == true) 
            EnemyController.AddPowerUpEnemy(gameObject);
    }

    /// <summary>
    /// 파괴될 때 호출됨
    /// </summary>
    protected void OnDisable()
    {
        #region 총알 전용 포지션으로 돌리기 (올라옴)
        // Parks the ship on x = 0, half a unit beyond SCREEN_SIZE.y, which is the same point
        // stored in position below.
        transform.position = new Vector3(0.0f, Global.SCREEN_SIZE.y + 0.5f, 0.0f);
        #endregion

        #region 데이터 초기화
        // A spawner that re-enables the ship without setting enemyCount again gets the index-0
        // slot of its formation.
        this.enemyCount = 0;
        this.turnCount = 0;
        this.angle = Vector2.zero;
        this.centerPoint = Vector2.zero;
        this.position = new Vector3(0.0f, Global.SCREEN_SIZE.y + 0.5f, 0.0f);
        this.velocityFactor = 0.0f;
        this.radius = 0.0f;
        // Groups 7 to 10 move along their local down axis without setting a rotation first, so
        // this zero rotation is what makes them fall straight down after a reuse.
        transform.eulerAngles = new Vector3(0, 0, 0.0f);
        #endregion

        #region 파워업 자식 제거
        // 파워업 여부 검사
        if (this.isPowerUp == true) {
            // 자식인 경우
            if (this.gameObject.transform.childCount > 0) {
                // Only the first child is destroyed. A ship with no children skips this step, and
                // the controller removal below runs either way.
                Destroy(this.gameObject.transform.GetChild(0).gameObject);
            }

            // 배열에서 삭제
            EnemyController.RemovePowerUpEnemy(gameObject);

            // 초기화
            this.isPowerUp = false;
        }
        #endregion
    }

    /// <summary>
    /// 업데이트
    /// </summary>
    protected void Update()
    {
        #region 움직임 구현
        // Every motion step is scaled by Global.TIME_SCALE and Time.deltaTime. A speed of 3.0f
        // therefore means 3 units per second at TIME_SCALE 1 and no motion at TIME_SCALE 0.
        this.EnemyMovement();
        #endregion
    }

    #region 초기화 메서드
    /// <summary>
    /// 초기화
    /// </summary>
    private void Initialize()
    {
        // 유닛의 움직임에 따른 배치
        switch (this.moveType)
        {
            // 모두 비활성화
            default:
                {
                    // A moveType with no case leaves the transform as it is. EnemyMovement's
                    // default case does nothing either, so such a ship stays still.
                    break;
                }
            #region 적 유닛 1
            ///<summary>
            /// 적 유닛 1 - 왼쪽 -> 오른쪽으로 비스듬히 내려옴 >> 오른쪽 방향으로 둥근 유턴 >> 직선으로 내려감
            /// </summary>
            case MoveType.group1:
                {
                    // 그룹 번호로 Y 위치 배치
                    this.position = new Vector3(Global.SCREEN_SIZE.x + transform.localScale.x * SpriteManager.GetSpriteSize(gameObject).x * this.enemyCount, Global.SCREEN_SIZE.y - transform.localScale.y * SpriteManager.GetSpriteSize(gameObject).y * this.enemyCount / 3.0f, 0.0f);

                    // 비행기 각도
                    transform.eulerAngles = new Vector3(0.0f, 0.0f, -30.0f);

                    // 위치 대입
                    transform.position = position;

                    // 속도 팩터 대입
                    this.velocityFactor = 1.0f + 0.2f * this.enemyCount;

                    // With sprite width and height 1, scale 1 and an example SCREEN_SIZE of (3,
                    // 5), ship 2 spawns at (5, 4.33) with velocityFactor 1.4. Each later ship
                    // starts one width further out in x, a third of a height lower, and 20 percent
                    // faster. The -30 degree tilt points local down at (-0.5, -0.87), so the line
                    // slants down toward negative x.
                    break;
                }
            #endregion
            #region 적 유닛 2
            ///<summary>
            /// 적 유닛 2 - 오른쪽 -> 왼쪽으로 비스듬히 내려옴 >> 왼쪽 방향으로 둥근 유턴 >> 직선으로 내려감
            /// </summary>
            case MoveType.group2:
                {
                    // 그룹 번호로 Y 위치 배치
                    this.position = new Vector3(-Global.SCREEN_SIZE.x - transform.localScale.x * SpriteManager.GetSpriteSize(gameObject).x * this.enemyCount, Global.SCREEN_SIZE.y - transform.localScale.y * SpriteManager.GetSpriteSize(gameObject).y * this.enemyCount / 3.0f, 0.0f);

                    // 비행기 각도
                    transform.eulerAngles = new Vector3(0.0f, 0.0f, 30.0f);

                    // 위치 대입
                    transform.position = position;

                    // 속도 팩터 대입
                    this.velocityFactor = 1.0f + 0.2f * this.enemyCount;

                    // Mirror of group 1: x starts at -SCREEN_SIZE.x minus the same offset, and the
                    // +30 degree tilt points local down at (0.5, -0.87), toward positive x. The y
                    // and velocityFactor formulas are unchanged.
                    break;
                }
            #endregion
            #region 적 유닛 3
            ///<summary>
            /// 적 유닛 3 - 화면 상단 가운데에서 고속으로 갈짓자로 움직이다가 백플립 턴 후 아래로 내려감
            /// </summary>
            case MoveType.group3:
                {
                    // 각도 대입
                    this.angle.x = 180.0f;
                    // angle.x 180 puts the first phase 0 target at x = -SCREEN_SIZE.x, since Cos
                    // 180 = -1. angle.y 0 starts the vertical sine on its midline, SCREEN_SIZE.y -
                    // 1.5.
                    this.angle.y = 0.0f;
                    
                    // No transform is set here. The first EnemyMovement frame teleports the ship
                    // onto its path, and that frame's heading is taken from wherever the ship was
                    // before.
                    break;
                }
            #endregion
            #region 적 유닛 4
            ///<summary>
            /// 적 유닛 4 - 화면 상단 가운데에서 고속으로 갈짓자로 움직이다가 백플립 턴 후 아래로 내려감
            /// </summary>
            case MoveType.group4:
                {
                    // 각도 대입
                    this.angle.x = 0.0f;
                    // Starting at angle.x 0 makes group 4's first target x = +SCREEN_SIZE.x, the
                    // opposite side from group 3.
                    this.angle.y = 0.0f;

                    break;
                }
            #endregion
            #region 적 유닛 5
            ///<summary>
            /// 적 유닛 5 - 화면 상단 가운데에서 고속으로 직진하다가 백플립 턴 후 아래로 내려감
            /// </summary>
            case MoveType.group5:
                {
                    // 각도 대입
                    this.angle.x = 0.0f;
                    // angle.y 90 makes the first target y = SCREEN_SIZE.y * Sin 90 =
                    // SCREEN_SIZE.y, and angle.x 0 puts x at 0.5 * Cos 0 = 0.5.
                    this.angle.y = 90.0f;

                    break;
                }
            #endregion
            #region 적 유닛 6
            ///<summary>
            /// 적 유닛 6 - 화면 상단 가운데에서 고속으로 직진하다가 백플립 턴 후 아래로 내려감
            /// </summary>
            case MoveType.group6:
                {
                    // 각도 대입
                    this.angle.x = 0.0f;
                    // Same start as group 5. The two groups differ only in the sign of the Cos
                    // term in phase 1.
                    this.angle.y = 90.0f;

                    break;
                }
            #endregion
            #region 적 유닛 7
            ///<summary>
            /// 적 유닛 7 - 오른쪽 가장자리에서 3대씩 직진해서 내려감
            /// </summary>
            case MoveType.group7:
                {
                    // The column slot is enemyCount % 3. Each slot sits 1.1 sprite widths further
                    // toward negative x, from a start 1 unit, half a width and 0.2 inside
                    // SCREEN_SIZE.x. With SCREEN_SIZE.x 3 and width 1, ships 0, 1 and 2 get x =
                    // 1.3, 0.2 and -0.9, and ship 3 reuses 1.3.
                    position.x = Global.SCREEN_SIZE.x - 1 - transform.localScale.x * SpriteManager.GetSpriteSize(gameObject).x / 2 - 0.2f - transform.localScale.x * SpriteManager.GetSpriteSize(gameObject).x * 1.1f * (this.enemyCount % 3);
                    // y is kept from the current transform, so the height the spawner leaves (or
                    // OnDisable's parking point) decides where the column enters. Ships 0 and 3
                    // share x and differ only in this.
                    position.y = transform.position.y;
                    position.z = 0.0f;
                    transform.position = position;
                    break;
                }
            #endregion
            #region 적 유닛 8
            ///<summary>
            /// 적 유닛 8 - 왼쪽 가장자리에서 3대 씩 직진해서 내려감
            /// </summary>
            case MoveType.group8:
                {
                    // Mirror of group 7 from the negative edge: the same example gives x = -1.3,
                    // -0.2 and 0.9.
                    position.x = -Global.SCREEN_SIZE.x + 1 + transform.localScale.x * SpriteManager.GetSpriteSize(gameObject).x / 2 + 0.2f + transform.localScale.x * SpriteManager.GetSpriteSize(gameObject).x * 1.1f * (this.enemyCount % 3);
                    position.y = transform.position.y;
                    position.z = 0.0f;
                    transform.position = position;
                    break;
                }
            #endregion
            #region 적 유닛 9
            ///<summary>
            /// 적 유닛 9 - 우측 상단에서 3대씩 등장해서 원형으로 회전 후 아래로 내려감
            /// </summary>
            case MoveType.group9:
                {
                    position.x = Global.SCREEN_SIZE.x - 1 - transform.localScale.x * SpriteManager.GetSpriteSize(gameObject).x / 2 - 0.2f - transform.localScale.x * SpriteManager.GetSpriteSize(gameObject).x * 1.1f * (this.enemyCount % 3);
                    // enemyCount / 3 is integer division, so ships come in rows of three, each row
                    // 0.7 sprite heights higher. Ship 4, for example, sits in column 1 of row 1,
                    // above ships 0 to 2.
                    position.y = Global.SCREEN_SIZE.y + transform.localScale.y * SpriteManager.GetSpriteSize(gameObject).y * 0.7f * (this.enemyCount / 3);
                    position.z = 0.0f;
                    transform.position = position;
                    break;
                }
            #endregion
            #region 적 유닛 10
            ///<summary>
            /// 적 유닛 10 - 좌측 상단에서 3대씩 등장해서 원형으로 회전 후 아래로 내려감
            /// </summary>
            case MoveType.group10:
                {
                    position.x = -Global.SCREEN_SIZE.x + 1 + transform.localScale.x * SpriteManager.GetSpriteSize(gameObject).x / 2 + 0.2f + transform.localScale.x * SpriteManager.GetSpriteSize(gameObject).x * 1.1f * (this.enemyCount % 3);
                    // Same rows as group 9, with columns mirrored in x as in group 8.
                    position.y = Global.SCREEN_SIZE.y + transform.localScale.y * SpriteManager.GetSpriteSize(gameObject).y * 0.7f * (this.enemyCount / 3);
                    position.z = 0.0f;
                    transform.position = position;
                    break;
                }
            #endregion
            #region 적 유닛 11
            ///<summary>
            /// 적 유닛 11 - 왼쪽 가장자리에서 오른쪽으로 컬링
            /// </summary>
            case MoveType.group11:
                {
                    // Copying the transform first keeps its z; only x and y are replaced below.
                    position = transform.position;
                    // Ships line up beyond -SCREEN_SIZE.x, one sprite width apart, with ship 0
                    // half a width out.
                    position.x = -Global.SCREEN_SIZE.x - transform.localScale.x * SpriteManager.GetSpriteSize(gameObject).x / 2 - transform.localScale.x * SpriteManager.GetSpriteSize(gameObject).x * enemyCount;
                    // The squared term reduces to (width * (enemyCount - 2))^2. With width 1,
                    // ships 0 to 4 start at SCREEN_SIZE.y plus 4, 1, 0, 1 and 4: a parabola with
                    // ship 2 lowest.
                    position.y = Global.SCREEN_SIZE.y + Mathf.Pow(-Global.SCREEN_SIZE.x - transform.localScale.x * SpriteManager.GetSpriteSize(gameObject).x * 2.5f - position.x, 2);
                    transform.position = position;
                    // At +50 degrees local down points at (0.77, -0.64), so phase 0 flies toward
                    // positive x and down.
                    transform.eulerAngles = new Vector3(0.0f, 0.0f, 50.0f);
                    break;
                }
            #endregion
            #region 적 유닛 12
            ///<summary>
            /// 적 유닛 12 - 오른쪽 가장자리에서 왼쪽으로 컬링
            /// </summary>
            case MoveType.group12:
                {
                    position = transform.position;
                    position.x = Global.SCREEN_SIZE.x + transform.localScale.x * SpriteManager.GetSpriteSize(gameObject).x / 2 + transform.localScale.x * SpriteManager.GetSpriteSize(gameObject).x * enemyCount;
                    // The squared term again reduces to (width * (2 - enemyCount))^2, giving the
                    // same heights as group 11 on the positive side.
                    position.y = Global.SCREEN_SIZE.y + Mathf.Pow(Global.SCREEN_SIZE.x + transform.localScale.x * SpriteManager.GetSpriteSize(gameObject).x * 2.5f - position.x, 2);
                    transform.position = position;
                    // At -50 degrees local down points at (-0.77, -0.64), toward negative x and
                    // down.
                    transform.eulerAngles = new Vector3(0.0f, 0.0f, -50.0f);
                    break;
                }
            #endregion
            #region 적 유닛 13
            ///<summary>
            /// 적 유닛 13 - 좌우 S커브
            /// </summary>
            case MoveType.group13:
                {
                    position = transform.position;
                    // x = width * (enemyCount - 2), so ships 0 to 4 span -2 to +2 widths around 0.
                    position.x = -(transform.localScale.x * SpriteManager.GetSpriteSize(gameObject).x * 2) + transform.localScale.x * SpriteManager.GetSpriteSize(gameObject).x * enemyCount;
                    // Uses the raw x, so with width 1 the heights are SCREEN_SIZE.y plus 4, 1, 0,
                    // 1 and 4, with the outer ships starting highest.
                    position.y = Global.SCREEN_SIZE.y + Mathf.Pow(position.x, 2);
                    transform.position = position;
                    // Zero rotation means phase 0 translates straight down, so each ship's x stays
                    // fixed until phase 1.
                    transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
                    break;
                }
            #endregion
        }
    }
    #endregion

    #region 적 유닛 움직임 구현 메서드
    /// <summary>
    /// 적 유닛의 움직임 구현
    /// </summary>
    private void EnemyMovement()
    {
        // Each case runs the current phase's motion first and checks transitions afterward. A
        // phase change therefore takes effect on the next frame, and the frame that triggers it
        // has already moved under the old phase.
        switch (moveType)
        {
            // 모두 비활성화
            default:
                {
                    break;
                }
            #region 적그룹 1
            ///<summary>
            /// 적 그룹 1 - 왼쪽 -> 오른쪽으로 비스듬히 내려옴 >> 오른쪽 방향으로 둥근 유턴 >> 직선으로 내려감
            /// </summary>
            case MoveType.group1:
                {
                    // 그룹번호로 X 위치 배치
                    if (this.turnCount == 0)
                    {
                        // Phase 0 moves straight along the tilted local down axis at 3 *
                        // velocityFactor units per second, for example 4.2 for ship 2.
                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 3.0f * this.velocityFactor * Time.deltaTime, Space.Self);
                    }
                    // 왼쪽 방향으로 둥근 유턴
                    else if (this.turnCount == 1)
                    {
                        // 곡선 유턴 알고리즘
                        position.x = 0.0f + 1.5f * Mathf.Cos(this.angle.x * Mathf.PI / 180);
                        // The phase 1 target rides a circle of radius 1.5 around (0, 1). Both
                        // counters move together, so the path is an ordinary circle, starting at
                        // (0, -0.5) from -90.
                        position.y = 1.0f + 1.5f * Mathf.Sin(this.angle.y * Mathf.PI / 180);

                        // Z축 각도 회전
                        var dx = transform.position.x - position.x;
                        // dx and dy point from the target back to the ship.
                        var dy = transform.position.y - position.y;

                        // Atan2 takes (dx, dy) rather than (y, x), so it gives the angle measured
                        // from +y. Negating it as the Z rotation turns local down toward the
                        // target. A target straight below gives 0; a target to the right (dx < 0,
                        // dy = 0) gives -90, a Z rotation of 90 whose local down is +x.
                        var rotateDegree = Mathf.Atan2(dx, dy) * 180 / Mathf.PI;

                        // Quaternion.Lerp clamps t, and at 5 * deltaTime the nose closes only part
                        // of the gap each frame. The ship follows the target with lag instead of
                        // riding the circle exactly.
                        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0.0f, 0.0f, -rotateDegree)), 5.0f * Global.TIME_SCALE * Time.deltaTime);

                        // Forward speed in the curve is a fixed 2 units per second, whatever
                        // velocityFactor was.
                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 2.0f * Time.deltaTime);

                        // Falling angles move the target clockwise at 90 degrees per second: -180
                        // puts it at (-1.5, 1) and -270 at (0, 2.5).
                        this.angle.x -= 90.0f * Global.TIME_SCALE * Time.deltaTime;
                        this.angle.y -= 90.0f * Global.TIME_SCALE * Time.deltaTime;
                    }
                    // 하강
                    else if (this.turnCount == 2)
                    {
                        // Phase 2 keeps the heading the curve left and moves along it at 3 units
                        // per second for as long as the ship stays enabled.
                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 3.0f * Time.deltaTime);
                    }

                    // 이후 턴 체크 
                    if (this.turnCount == 0)
                    {
                        // The test is strictly below 0, whereas groups 9, 10 and 13 use <=.
                        if (transform.position.y < 0.0f)
                        {
                            this.turnCount++;

                            this.velocityFactor = 1.0f;
                            // Both counters restart at -90 so the curve's target begins at the
                            // bottom of its circle.
                            this.angle.x = -90.0f;
                            this.angle.y = -90.0f;

                            // Fires once, on the frame the ship crosses y = 0.
                            if (this.weapon != null) {
                                this.weapon.Shoot();
                            }
                        }
                    }
                    // The curve ends after 265 degrees of sweep, from -90 down to -355. That takes
                    // about 2.94 seconds at TIME_SCALE 1 (265 / 90).
                    if (this.turnCount == 1 && this.angle.x <= -355.0f)
                    {
                        this.turnCount++;
                    }

                    break;
                }
            #endregion
            #region 적그룹 2
            ///<summary>
            /// 적 그룹 2 - 오른쪽 -> 왼쪽으로 비스듬히 내려옴 >> 왼쪽 방향으로 둥근 유턴 >> 직선으로 내려감
            /// </summary>
            case MoveType.group2:
                {
                    // 그룹번호로 X 위치 배치
                    if (this.turnCount == 0)
                    {
                        // Same motion as group 1's phase 0, but the +30 degree tilt from
                        // Initialize heads it down toward positive x.
                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 3.0f * this.velocityFactor * Time.deltaTime, Space.Self);
                    }
                    // 왼쪽 방향으로 둥근 유턴
                    else if (this.turnCount == 1)
                    {
                        // 곡선 유턴 알고리즘
                        position.x = 0.0f + 1.5f * Mathf.Cos(this.angle.x * Mathf.PI / 180);
                        // Same circle as group 1, radius 1.5 around (0, 1).
                        position.y = 1.0f + 1.5f * Mathf.Sin(this.angle.y * Mathf.PI / 180);

                        // Z축 각도 회전
                        var dx = transform.position.x - position.x;
                        var dy = transform.position.y - position.y;

                        var rotateDegree = Mathf.Atan2(dx, dy) * 180 / Mathf.PI;

                        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0.0f, 0.0f, -rotateDegree)), 5.0f * Global.TIME_SCALE * Time.deltaTime);

                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 2.0f * Time.deltaTime);

                        // Rising angles move the target counterclockwise: 0 puts it at (1.5, 1),
                        // 90 at (0, 2.5) and 175 near (-1.49, 1.13).
                        this.angle.x += 90.0f * Global.TIME_SCALE * Time.deltaTime;
                        this.angle.y += 90.0f * Global.TIME_SCALE * Time.deltaTime;
                    }
                    // 하강
                    else if (this.turnCount == 2)
                    {
                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 3.0f * Time.deltaTime);
                    }

                    // 이후 턴 체크 
                    if (this.turnCount == 0)
                    {
                        // Same crossing test as group 1, strictly below y = 0.
                        if (transform.position.y < 0.0f)
                        {
                            this.turnCount++;

                            this.velocityFactor = 1.0f;
                            this.angle.x = -90.0f;
                            // Starts at -90 like group 1, but counts upward toward the +175 end
                            // checked below.
                            this.angle.y = -90.0f;

                            if (this.weapon != null)
                            {
                                this.weapon.Shoot();
                            }
                        }
                    }
                    // The angle starts at -90, so the target sweeps through 265 degrees before
                    // this phase ends.
                    if (this.turnCount == 1 && this.angle.x >= 175.0f)
                    {
                        this.turnCount++;
                    }

                    break;
                }
            #endregion
            #region 적그룹 3
            ///<summary>
            /// 적 그룹 3 - 화면 상단 가운데에서 고속으로 갈짓자로 움직이다가 백플립 턴 후 아래로 내려감
            /// </summary>
            case MoveType.group3:
                {
                    // 갈짓자로 움직이기
                    if (this.turnCount == 0)
                    {
                        // 곡선 유턴 알고리즘
                        position.x = Global.SCREEN_SIZE.x * Mathf.Cos(this.angle.x * Mathf.PI / 180);
                        // angle.y * 3 gives three degrees of sine per degree of sweep, so the 120
                        // degrees of phase 0 is exactly one full wave of height ±0.5 about
                        // SCREEN_SIZE.y - 1.5. Dividing by 1 and multiplying by 1.0f leave the
                        // value unchanged.
                        position.y = Global.SCREEN_SIZE.y - 1.5f + 0.5f * Mathf.Sin((this.angle.y / 1) * 3.0f * 1.0f * Mathf.PI / 180);

                        // Z축 각도 회전
                        var dx = transform.position.x - position.x;
                        // dx and dy compare last frame's position with the new point, so the
                        // heading is this step's direction of travel.
                        var dy = transform.position.y - position.y;

                        var rotateDegree = Mathf.Atan2(dx, dy) * 180 / Mathf.PI;

                        // Rotation is set outright, not lerped, to match the position below, which
                        // is also set outright: the ship is placed on the curve each frame rather
                        // than flown along it.
                        transform.eulerAngles = new Vector3(0.0f, 0.0f, -rotateDegree);

                        transform.position = position;

                        // Both counters move at 60 degrees per second. Phase 0 ends at angle.x
                        // 300, 120 degrees after its 180 start, which is 2 seconds at TIME_SCALE
                        // 1, taking x from -SCREEN_SIZE.x to 0.5 * SCREEN_SIZE.x.
                        this.angle.x += 60.0f * Global.TIME_SCALE * Time.deltaTime;
                        this.angle.y += 60.0f * Global.TIME_SCALE * Time.deltaTime;
                    }
                    else if (this.turnCount == 1)
                    {
                        // 비행기 조준
                        if (GameObject.Find("Player") != null)
                        {
                            // Phase 1 chases a point on a radius-1.5 circle around the object
                            // named Player, looked up by name three times per frame. If none is
                            // found, position keeps its last value, at first the final phase 0
                            // point, and the ship steers at that fixed spot.
                            position.x = GameObject.Find("Player").transform.position.x - 1.5f * Mathf.Cos(this.angle.x * Mathf.PI / 180);
                            // With the Cos term subtracted and both angles rising, the target
                            // starts on the player's left (angle 0 gives player x - 1.5, player y)
                            // and circles clockwise through the top.
                            position.y = GameObject.Find("Player").transform.position.y + 1.5f * Mathf.Sin(this.angle.y * Mathf.PI / 180);
                        }

                        // Z축 각도 회전
                        var dx = transform.position.x - position.x;
                        var dy = transform.position.y - position.y;

                        var rotateDegree = Mathf.Atan2(dx, dy) * 180 / Mathf.PI;

                        // Lerp steering as in groups 1 and 2, here with a forward speed of 3.
                        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0.0f, 0.0f, -rotateDegree)), 5.0f * Global.TIME_SCALE * Time.deltaTime);

                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 3.0f * Time.deltaTime);

                        // At 100 degrees per second, the 0 to 355 sweep takes 3.55 seconds at
                        // TIME_SCALE 1.
                        this.angle.x += 100.0f * Global.TIME_SCALE * Time.deltaTime;
                        this.angle.y += 100.0f * Global.TIME_SCALE * Time.deltaTime;
                    }
                    else if (this.turnCount == 2)
                    {
                        // Phase 2 keeps the last heading at 3 units per second while enabled.
                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 3.0f * Time.deltaTime);
                    }

                    // 턴 수 체크
                    if (this.angle.x >= 300.0f && this.turnCount == 0)
                    {
                        // The counters restart at 0 for the player circle, and the weapon fires on
                        // entering it.
                        this.turnCount++;

                        this.angle.x = 0.0f;
                        this.angle.y = 0.0f;

                        if (this.weapon != null) {
                            this.weapon.Shoot();
                        }
                    }
                    // The second shot fires as the ship leaves the circle. The block above has
                    // just set angle.x to 0, so both shots cannot fire on the same frame.
                    if (this.angle.x >= 355.0f && this.turnCount == 1){
                        this.turnCount++;

                        if (this.weapon != null) {
                            this.weapon.Shoot();
                        }
                    }

                    break;
                }
            #endregion
            #region 적그룹 4
            ///<summary>
            /// 적 그룹 4 - 화면 상단 가운데에서 고속으로 갈짓자로 움직이다가 백플립 턴 후 아래로 내려감
            /// </summary>
            case MoveType.group4: {
                    // 갈짓자로 움직이기
                    if (this.turnCount == 0) {
                        // 곡선 유턴 알고리즘
                        position.x = Global.SCREEN_SIZE.x * Mathf.Cos(this.angle.x * Mathf.PI / 180);
                        // Same weave as group 3; only the start angle and end test differ.
                        position.y = Global.SCREEN_SIZE.y - 1.5f + 0.5f * Mathf.Sin((this.angle.y / 1) * 3.0f * 1.0f * Mathf.PI / 180);

                        // Z축 각도 회전
                        var dx = transform.position.x - position.x;
                        var dy = transform.position.y - position.y;

                        var rotateDegree = Mathf.Atan2(dx, dy) * 180 / Mathf.PI;

                        transform.eulerAngles = new Vector3(0.0f, 0.0f, -rotateDegree);

                        transform.position = position;

                        this.angle.x += 60.0f * Global.TIME_SCALE * Time.deltaTime;
                        this.angle.y += 60.0f * Global.TIME_SCALE * Time.deltaTime;
                    } else if (this.turnCount == 1) {
                        // 비행기 조준
                        if (GameObject.Find("Player") != null) {
                            // Adding the Cos term makes the target start on the player's right at
                            // angle 0 and circle counterclockwise, mirroring group 3.
                            position.x = GameObject.Find("Player").transform.position.x + 1.5f * Mathf.Cos(this.angle.x * Mathf.PI / 180);
                            position.y = GameObject.Find("Player").transform.position.y + 1.5f * Mathf.Sin(this.angle.y * Mathf.PI / 180);
                        }

                        // Z축 각도 회전
                        var dx = transform.position.x - position.x;
                        var dy = transform.position.y - position.y;

                        var rotateDegree = Mathf.Atan2(dx, dy) * 180 / Mathf.PI;

                        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0.0f, 0.0f, -rotateDegree)), 5.0f * Global.TIME_SCALE * Time.deltaTime);

                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 3.0f * Time.deltaTime);

                        this.angle.x += 100.0f * Global.TIME_SCALE * Time.deltaTime;
                        this.angle.y += 100.0f * Global.TIME_SCALE * Time.deltaTime;
                    } else if (this.turnCount == 2) {
                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 3.0f * Time.deltaTime);
                    }

                    // 턴 수 체크
                    if (this.angle.x >= 120.0f && this.turnCount == 0) {
                        // Phase 0 ends at angle.x 120, again 120 degrees and 2 seconds after its 0
                        // start, leaving x at SCREEN_SIZE.x * Cos 120 = -0.5 * SCREEN_SIZE.x, the
                        // mirror of group 3's end.
                        this.turnCount++;

                        this.angle.x = 0.0f;
                        this.angle.y = 0.0f;

                        if (this.weapon != null) {
                            this.weapon.Shoot();
                        }
                    }
                    // Second shot on leaving the player circle, as in group 3.
                    if (this.angle.x >= 355.0f && this.turnCount == 1) {
                        this.turnCount++;

                        if (this.weapon != null) {
                            this.weapon.Shoot();
                        }
                    }

                    break;
                }
            #endregion
            #region 적그룹 5
            ///<summary>
            /// 적 그룹 5 - 화면 상단 가운데에서 고속으로 직진하다가 백플립 턴 후 아래로 내려감
            /// </summary>
            case MoveType.group5:
                {
                    // 직진하기
                    if (this.turnCount == 0)
                    {
                        // 곡선 유턴 알고리즘
                        position.x = 0.5f * Mathf.Cos((this.angle.x * 3.0f) * Mathf.PI / 180);
                        // x swings ±0.5 with three degrees of Cos per degree of angle.x, while y
                        // follows SCREEN_SIZE.y * Sin(angle.y). From angle.y 90 the ship therefore
                        // drops from SCREEN_SIZE.y, through 0 at 180, to -0.5 * SCREEN_SIZE.y at
                        // 210.
                        position.y = Global.SCREEN_SIZE.y * Mathf.Sin(this.angle.y * Mathf.PI / 180);

                        // Z축 각도 회전
                        var dx = transform.position.x - position.x;
                        var dy = transform.position.y - position.y;

                        var rotateDegree = Mathf.Atan2(dx, dy) * 180 / Mathf.PI;

                        transform.eulerAngles = new Vector3(0.0f, 0.0f, -rotateDegree);

                        transform.position = position;

                        this.angle.x += 60.0f * Global.TIME_SCALE * Time.deltaTime;
                        this.angle.y += 60.0f * Global.TIME_SCALE * Time.deltaTime;
                    }
                    else if (this.turnCount == 1)
                    {
                        // 비행기 조준
                        if (GameObject.Find("Player") != null)
                        {
                            // Same player circle as group 3, clockwise from the player's left.
                            position.x = GameObject.Find("Player").transform.position.x - 1.5f * Mathf.Cos(this.angle.x * Mathf.PI / 180);
                            position.y = GameObject.Find("Player").transform.position.y + 1.5f * Mathf.Sin(this.angle.y * Mathf.PI / 180);
                        }

                        // Z축 각도 회전
                        var dx = transform.position.x - position.x;
                        var dy = transform.position.y - position.y;

                        var rotateDegree = Mathf.Atan2(dx, dy) * 180 / Mathf.PI;

                        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0.0f, 0.0f, -rotateDegree)), 5.0f * Global.TIME_SCALE * Time.deltaTime);

                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 3.0f * Time.deltaTime);

                        this.angle.x += 100.0f * Global.TIME_SCALE * Time.deltaTime;
                        this.angle.y += 100.0f * Global.TIME_SCALE * Time.deltaTime;
                    }
                    else if (this.turnCount == 2)
                    {
                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 3.0f * Time.deltaTime);
                    }

                    // 턴 수 체크
                    if (this.angle.y >= 210.0f && this.turnCount == 0)
                    {
                        // This phase ends on angle.y rather than angle.x. The 90 to 210 span is
                        // 120 degrees, or 2 seconds at TIME_SCALE 1, during which angle.x goes
                        // from 0 to 120 and the x swing completes one full cycle.
                        this.turnCount++;

                        this.angle.x = 0.0f;
                        this.angle.y = 0.0f;

                        if (this.weapon != null)
                        {
                            this.weapon.Shoot();
                        }
                    }
                    if (this.angle.x >= 355.0f && this.turnCount == 1)
                    {
                        this.turnCount++;

                        if (this.weapon != null)
                        {
                            this.weapon.Shoot();
                        }
                    }

                    break;
                }
            #endregion
            #region 적그룹 6
            ///<summary>
            /// 적 그룹 6 - 화면 상단 가운데에서 고속으로 직진하다가 백플립 턴 후 아래로 내려감
            /// </summary>
            case MoveType.group6:
                {
                    // 직진하기
                    if (this.turnCount == 0)
                    {
                        // 곡선 유턴 알고리즘
                        position.x = 0.5f * Mathf.Cos((this.angle.x * 3.0f) * Mathf.PI / 180);
                        // Phase 0 is the same as group 5's; only phase 1 differs.
                        position.y = Global.SCREEN_SIZE.y * Mathf.Sin(this.angle.y * Mathf.PI / 180);

                        // Z축 각도 회전
                        var dx = transform.position.x - position.x;
                        var dy = transform.position.y - position.y;

                        var rotateDegree = Mathf.Atan2(dx, dy) * 180 / Mathf.PI;

                        transform.eulerAngles = new Vector3(0.0f, 0.0f, -rotateDegree);

                        transform.position = position;

                        this.angle.x += 60.0f * Global.TIME_SCALE * Time.deltaTime;
                        this.angle.y += 60.0f * Global.TIME_SCALE * Time.deltaTime;
                    }
                    else if (this.turnCount == 1)
                    {
                        // 비행기 조준
                        if (GameObject.Find("Player") != null)
                        {
                            // With the Cos term added, the target circles counterclockwise from
                            // the player's right, as in group 4.
                            position.x = GameObject.Find("Player").transform.position.x + 1.5f * Mathf.Cos(this.angle.x * Mathf.PI / 180);
                            position.y = GameObject.Find("Player").transform.position.y + 1.5f * Mathf.Sin(this.angle.y * Mathf.PI / 180);
                        }

                        // Z축 각도 회전
                        var dx = transform.position.x - position.x;
                        var dy = transform.position.y - position.y;

                        var rotateDegree = Mathf.Atan2(dx, dy) * 180 / Mathf.PI;

                        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0.0f, 0.0f, -rotateDegree)), 5.0f * Global.TIME_SCALE * Time.deltaTime);

                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 3.0f * Time.deltaTime);

                        this.angle.x += 100.0f * Global.TIME_SCALE * Time.deltaTime;
                        this.angle.y += 100.0f * Global.TIME_SCALE * Time.deltaTime;
                    }
                    else if (this.turnCount == 2)
                    {
                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 3.0f * Time.deltaTime);
                    }

                    // 턴 수 체크
                    if (this.angle.y >= 210.0f && this.turnCount == 0)
                    {
                        this.turnCount++;

                        this.angle.x = 0.0f;
                        this.angle.y = 0.0f;

                        if (this.weapon != null)
                        {
                            this.weapon.Shoot();
                        }
                    }
                    if (this.angle.x >= 355.0f && this.turnCount == 1)
                    {
                        this.turnCount++;

                        if (this.weapon != null)
                        {
                            this.weapon.Shoot();
                        }
                    }

                    break;
                }
            #endregion
            #region 적그룹 7
            ///<summary>
            /// 적 유닛 7 - 오른쪽 가장자리에서 3대씩 직진해서 내려감
            /// </summary>
            case MoveType.group7:
                {
                    // 오른쪽 그룹 번호로 Y 위치 배치
                    transform.Translate(-Vector3.up * Global.TIME_SCALE * 2.0f * Time.deltaTime, Space.Self);

                    // Group 7 has a single phase: it moves down its local axis at 2 units per
                    // second with no turn, transition or shot. Its direction comes from whatever
                    // rotation the ship has, which is zero after OnDisable.
                    break;
                }
            #endregion
            #region 적그룹 8
            ///<summary>
            /// 적 유닛 8 - 왼쪽 가장자리에서 3대 씩 직진해서 내려감
            /// </summary>
            case MoveType.group8:
                {
                    // 왼쪽 그룹 번호로 Y 위치 배치
                    transform.Translate(-Vector3.up * Global.TIME_SCALE * 2.0f * Time.deltaTime, Space.Self);

                    // Same as group 7; the two groups differ only in their spawn column.
                    break;
                }
            #endregion
            #region 적그룹 9
            ///<summary>
            /// 적 유닛 9 - 우측 상단에서 3대씩 등장해서 원형으로 회전 후 아래로 내려감
            /// </summary>
            case MoveType.group9:
                {
                    // 그룹번호로 X 위치 배치
                    if (this.turnCount == 0)
                    {
                        // Descends at 2 units per second along local down until y reaches 0.
                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 2.0f * Time.deltaTime, Space.Self);
                    }
                    // 왼쪽 방향으로 둥근 유턴
                    else if (this.turnCount == 1)
                    {
                        // 곡선 유턴 알고리즘
                        this.angle.x -= (3.0f * 0.8f) * 100.0f * Global.TIME_SCALE * Time.deltaTime;
                        // Angles advance before the target is computed, at 2.4 * 100 = 240 degrees
                        // per second, so a full circle takes 1.5 seconds at TIME_SCALE 1.
                        this.angle.y -= (3.0f * 0.8f) * 100.0f * Global.TIME_SCALE * Time.deltaTime;

                        // At angle 0 the target is (radius, 0): the ship's own x on y = 0. Falling
                        // angles then move it clockwise. A negative radius, for a ship left of
                        // centre, starts the circle on the left, but it still turns clockwise.
                        position.x = centerPoint.x + radius * Mathf.Cos(this.angle.x * Mathf.PI / 180.0f);
                        position.y = centerPoint.y + radius * Mathf.Sin(this.angle.y * Mathf.PI / 180.0f);

                        // Z축 각도 회전
                        var dx = transform.position.x - position.x;
                        var dy = transform.position.y - position.y;

                        var rotateDegree = Mathf.Atan2(dx, dy) * 180 / Mathf.PI;

                        // Steering is faster than in groups 1 to 6 (15 instead of 5). Because Lerp
                        // clamps t at 1, once deltaTime reaches 1/15 s at TIME_SCALE 1 the ship
                        // snaps fully to the heading and position.
                        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0.0f, 0.0f, -rotateDegree)), 15.0f * Global.TIME_SCALE * Time.deltaTime);

                        // Position is eased toward the target rather than translated, so the ship
                        // trails slightly behind the circle.
                        transform.position = Vector3.Lerp(transform.position, position, 15.0f * Global.TIME_SCALE * Time.deltaTime);
                    }
                    // 하강
                    else if (this.turnCount == 2)
                    {
                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 3.0f * Time.deltaTime, Space.Self);
                    }

                    // 이후 턴 체크 
                    if (this.turnCount == 0)
                    {
                        // Uses <= 0, unlike groups 1 and 2.
                        if (transform.position.y <= 0.0f)
                        {
                            this.turnCount++;

                            this.centerPoint = new Vector2(0.0f, 0.0f);
                            // Radius is the signed distance from x = 0, so each column gets its
                            // own circle size: a ship at x 1.3 gets radius 1.3 and one at -0.9
                            // gets -0.9. A ship exactly at x = 0 gets radius 0, and its target
                            // sits at the origin throughout.
                            this.radius = transform.position.x - centerPoint.x;

                            // Resetting angle makes the first target the ship's own spot on y = 0,
                            // so phase 1 begins without a jump.
                            this.angle = Vector2.zero;

                            if (this.weapon != null) {
                                this.weapon.Shoot();
                            }
                        }
                    }
                    // Ends after one full turn, at -360 degrees.
                    if (this.turnCount == 1 && angle.x <= -360.0f)
                    {
                        this.turnCount++;
                    }

                    break;
                }
            #endregion
            #region 적그룹 10
            ///<summary>
            /// 적 유닛 10 - 좌측 상단에서 3대씩 등장해서 원형으로 회전 후 아래로 내려감
            /// </summary>
            case MoveType.group10:
                {
                    // 그룹번호로 X 위치 배치
                    if (this.turnCount == 0)
                    {
                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 2.0f * Time.deltaTime, Space.Self);
                    }
                    // 왼쪽 방향으로 둥근 유턴
                    else if (this.turnCount == 1)
                    {
                        // 곡선 유턴 알고리즘
                        this.angle.x -= (3.0f * 0.8f) * 100.0f * Global.TIME_SCALE * Time.deltaTime;
                        this.angle.y -= (3.0f * 0.8f) * 100.0f * Global.TIME_SCALE * Time.deltaTime;

                        // The Cos term is subtracted, mirroring the circle. Together with radius =
                        // centerPoint.x - x, the target still starts at the ship's own x, but the
                        // loop runs counterclockwise.
                        position.x = centerPoint.x - radius * Mathf.Cos(this.angle.x * Mathf.PI / 180.0f);
                        position.y = centerPoint.y + radius * Mathf.Sin(this.angle.y * Mathf.PI / 180.0f);

                        // Z축 각도 회전
                        var dx = transform.position.x - position.x;
                        var dy = transform.position.y - position.y;

                        var rotateDegree = Mathf.Atan2(dx, dy) * 180 / Mathf.PI;

                        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0.0f, 0.0f, -rotateDegree)), 15.0f * Global.TIME_SCALE * Time.deltaTime);

                        transform.position = Vector3.Lerp(transform.position, position, 15.0f * Global.TIME_SCALE * Time.deltaTime);
                    }
                    // 하강
                    else if (this.turnCount == 2)
                    {
                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 3.0f * Time.deltaTime, Space.Self);
                    }

                    // 이후 턴 체크 
                    if (this.turnCount == 0)
                    {
                        if (transform.position.y <= 0.0f)
                        {
                            this.turnCount++;

                            this.centerPoint = new Vector2(0.0f, 0.0f);
                            // The sign is flipped relative to group 9, so a ship at x = -1.3 gets
                            // radius 1.3.
                            this.radius = centerPoint.x - transform.position.x;

                            this.angle = Vector2.zero;

                            if (this.weapon != null) {
                                this.weapon.Shoot();
                            }
                        }
                    }
                    if (this.turnCount == 1 && angle.x <= -360.0f)
                    {
                        this.turnCount++;
                    }

                    break;
                }
            #endregion
            #region 적그룹 11
            ///<summary>
            /// 적 유닛 11 - 왼쪽 가장자리에서 오른쪽으로 컬링
            /// </summary>
            case MoveType.group11:
                {
                    if (this.turnCount == 0)
                    {
                        // Phase 0 moves at 4 units per second along the +50 degree heading from
                        // Initialize, that is, right and down.
                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 4.0f * Time.deltaTime, Space.Self);
                    } else if (this.turnCount == 1) {
                        // Z축 각도 회전
                        var dx = transform.position.x - position.x;
                        var dy = transform.position.y - position.y;

                        var rotateDegree = Mathf.Atan2(dx, dy) * 180 / Mathf.PI;

                        // Steers toward the fixed target set at the transition. Unlike in the
                        // circle groups this target does not move, so the nose settles on it.
                        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0.0f, 0.0f, -rotateDegree)), 15.0f * Global.TIME_SCALE * Time.deltaTime);

                        // Phase 1 has no end check; the ship keeps steering at 2 units per second
                        // while enabled.
                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 2.0f * Time.deltaTime, Space.Self);
                    }

                    if (this.turnCount == 0) {
                        // The phase changes when the ship crosses x = 0.
                        if (transform.position.x >= 0.0f) {
                            this.turnCount++;

                            // The target lies below the screen at y = -SCREEN_SIZE.y - 6, with x
                            // spread in quarter steps of the full width. With SCREEN_SIZE.x 3,
                            // ships 0 to 4 aim at x = -3, -1.5, 0, 1.5 and 3, and a ship 5 would
                            // aim at 4.5, so the formation leaves fanned out.
                            position = new Vector3(-Global.SCREEN_SIZE.x + (Global.SCREEN_SIZE.x * 2) / 4 * enemyCount, -Global.SCREEN_SIZE.y - 6.0f, 0.0f);

                            if (this.weapon != null) {
                                // Fires once, at the crossing of x = 0.
                                this.weapon.Shoot();
                            }
                        }
                    }

                    break;
                }
            #endregion
            #region 적그룹 12
            ///<summary>
            /// 적 유닛 12 - 오른쪽 가장자리에서 왼쪽으로 컬링
            /// </summary>
            case MoveType.group12:
                {
                    if (this.turnCount == 0)
                    {
                        // 4 units per second along the -50 degree heading, toward negative x and
                        // down.
                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 4.0f * Time.deltaTime, Space.Self);
                    }
                    else if (this.turnCount == 1)
                    {
                        // Z축 각도 회전
                        var dx = transform.position.x - position.x;
                        var dy = transform.position.y - position.y;

                        var rotateDegree = Mathf.Atan2(dx, dy) * 180 / Mathf.PI;

                        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0.0f, 0.0f, -rotateDegree)), 15.0f * Global.TIME_SCALE * Time.deltaTime);

                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 2.0f * Time.deltaTime, Space.Self);
                    }

                    if (this.turnCount == 0)
                    {
                        // The phase changes when the ship crosses x = 0 heading left.
                        if (transform.position.x <= 0.0f)
                        {
                            this.turnCount++;

                            // The same target formula as group 11, without mirroring: ship 0,
                            // which spawned nearest the positive edge, aims at -SCREEN_SIZE.x.
                            position = new Vector3(-Global.SCREEN_SIZE.x + (Global.SCREEN_SIZE.x * 2) / 4 * enemyCount, -Global.SCREEN_SIZE.y - 6.0f, 0.0f);

                            if (this.weapon != null)
                            {
                                this.weapon.Shoot();
                            }
                        }
                    }

                    break;
                }
            #endregion
            #region 적그룹 13
            ///<summary>
            /// 적 유닛 13 - S커브
            /// </summary>
            case MoveType.group13:
                {
                    // Phase 0 speed grows with |x|: both branches compute (1 + |x| / 2) * 4, split
                    // on the sign of x.
                    if (this.turnCount == 0)
                    {
                        // x값이 음수라면
                        if (transform.position.x < 0.0f)
                        {
                            // The speed grows with the distance from centre: at x = ±2, the factor
                            // is TIME_SCALE * 2. This is what bends the V-shaped line into an S as
                            // the ships descend. TIME_SCALE multiplies it, as in every other move,
                            // so the line stands still while the game is paused.
                            transform.Translate(-Vector3.up * Global.TIME_SCALE * (1 + -transform.position.x / 2) * 4.0f * Time.deltaTime, Space.Self);
                        } else {
                            // At x = 0 the speed is 4 units per second and at x = ±2 it is (1 + 1)
                            // * 4 = 8, both times TIME_SCALE. With width 1 and SCREEN_SIZE.y 5,
                            // ships 1 and 3 (start 6, speed 6) reach y = 0 after 1 s, ships 0 and
                            // 4 (start 9, speed 8) after 1.125 s, and ship 2 (start 5, speed 4)
                            // after 1.25 s.
                            transform.Translate(-Vector3.up * Global.TIME_SCALE * (1 + transform.position.x / 2) * 4.0f * Time.deltaTime, Space.Self);
                        }
                    }
                    else if (this.turnCount == 1)
                    {
                        // Z축 각도 회전
                        var dx = transform.position.x - position.x;
                        var dy = transform.position.y - position.y;

                        var rotateDegree = Mathf.Atan2(dx, dy) * 180 / Mathf.PI;

                        // Same steering as groups 11 and 12, toward the fixed target set at the
                        // transition.
                        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0.0f, 0.0f, -rotateDegree)), 15.0f * Global.TIME_SCALE * Time.deltaTime);

                        transform.Translate(-Vector3.up * Global.TIME_SCALE * 2.0f * Time.deltaTime, Space.Self);
                    }

                    if (this.turnCount == 0)
                    {
                        // Each ship switches phase on its own as it reaches y = 0, so the line
                        // breaks up in the order worked out above.
                        if (transform.position.y <= 0.0f)
                        {
                            this.turnCount++;

                            // The same fanned target as groups 11 and 12: ship 2, which sits at x
                            // = 0, aims straight down at x = 0.
                            position = new Vector3(-Global.SCREEN_SIZE.x + (Global.SCREEN_SIZE.x * 2) / 4 * enemyCount, -Global.SCREEN_SIZE.y - 6.0f, 0.0f);

                            if (this.weapon != null) {
                                this.weapon.Shoot();
                            }
                        }
                    }

                    break;
                }
                #endregion
        }
    }
    #endregion
}
