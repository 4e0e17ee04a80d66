/*
 * Moves a monster toward the player while the player is inside its chase radius, and back toward
 * its start position otherwise. GoToSleep pauses it for SleepingTime. OnFearChanged sets the
 * radius and is subscribed in Start to the player's event: fear below 0.5 picks FearRadius,
 * otherwise CourageRadius. Facing is sent to MonsterAnimation only when the horizontal sign
 * changes.
 */
using UnityEngine;

public class Tracker : MonoBehaviour
{
    public float EnemySpeed = 1;
    
    public float FearRadius = 6;
    public float CourageRadius = 3;
    public float SleepingTime = 1;
    
    public Player Player;
    public Transform PlayerTransform;

    private float _sqrChaseRadius;
    private float _WakeUpTime;
    private Transform _myTransform;
    private Vector3 _startPosition = Vector3.zero;
    private MonsterAnimation _animationScript;
    private float _lastDirection;
    /// <summary>
    /// The chase radius that the gizmo draws; _sqrChaseRadius holds its square so it can be compared
    /// with sqrMagnitude without a square root; FearRadius 6 gives 36.
    /// </summary>
    private float _drawRadius;

    void Start()
    {
        _WakeUpTime = Time.time;

        Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        PlayerTransform = Player.transform;

        Player.OnFearChanged += OnFearChanged;

        _myTransform = transform;
        _startPosition = _myTransform.position;
        _animationScript = GetComponentInChildren<MonsterAnimation>();
    }

    void Update()
    {
        // While the wake time lies ahead, Update does nothing, so the monster stays where it was.
        if (_WakeUpTime > Time.time)
        {
            return;
        }

        var directionToPlayer = PlayerTransform.position - _myTransform.position;
        var distanceToPlayerSquared = directionToPlayer.sqrMagnitude;

        // Mathf.Sign returns 1 for zero, so a player straight above or below counts as being to
        // the right.
        var direction = Mathf.Sign(directionToPlayer.x);

        // _sqrChaseRadius stays 0 until OnFearChanged first fires, so until then the monster only
        // chases at zero distance.
        if (distanceToPlayerSquared <= _sqrChaseRadius)
        {
            // _lastDirection starts at 0, so the first movement always sends a facing.
            if (direction != _lastDirection)
            {
                _animationScript.UpdateDirection(direction);
            }
            _lastDirection = direction;
            _myTransform.position += directionToPlayer.normalized*EnemySpeed*Time.deltaTime;
        }
        else
        {
            var directionToStart = _startPosition - _myTransform.position;
            float distanceToStart = directionToStart.sqrMagnitude;

            // This compares a squared distance, so the monster stops within about 0.71 units of
            // its start.
            if (distanceToStart < 0.5f)
            {
                return;
            }

            direction = Mathf.Sign(directionToStart.x);

            if (direction != _lastDirection)
            {
                _animationScript.UpdateDirection(direction);
            }
            _lastDirection = direction;

            _myTransform.position += directionToStart.normalized * EnemySpeed * Time.deltaTime;
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        if (_myTransform != null)
        { 
            Gizmos.DrawWireSphere(_myTransform.position, _drawRadius);
        }
    }

    public void GoToSleep()
    {
        // Each call restarts the full wait rather than adding to what remains.
        _WakeUpTime = Time.time + SleepingTime;
    }

    private void OnFearChanged(float fear)
    {
        // Fear of exactly 0.5 already picks CourageRadius; with the default of 3 the squared
        // radius is 9.
        if (fear < 0.5f)
        {
            _drawRadius = FearRadius;
            _sqrChaseRadius = Mathf.Pow(FearRadius, 2);
        }
        else
        {
            _drawRadius = CourageRadius;
            _sqrChaseRadius = Mathf.Pow(CourageRadius, 2);
        }
    }
}
