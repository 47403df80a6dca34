/// <summary>
/// Who a Hitter belongs to.
/// </summary>
public enum Source
{
    scorpion,
    spider
}

public enum AttackType
{
    melee,
    web
}

/// <summary>
/// What Hitable.TakeHit made of a hit.
/// </summary>
public enum HitResult
{
    hit,
    deflect,
    miss
}
