/*
 * Holds fixed layout data as parallel static tables. Each Vector2 table and the scale table has
 * five entries, and the same index in every table belongs to the same slot, so adding or
 * reordering a slot means editing every table together.
 */
using UnityEngine;

public class RummyPlayerPositions
{
    /// <summary>
    /// Entry 0 stands apart from the rest, while entries 1 and 4 mirror each other in x (380 and
    /// -380 at y -53), and so do entries 2 and 3 (382 and -382 at y 194).
    /// </summary>
    public static readonly Vector2[] PLAYER_POSITION = new Vector2[]
    {
        new Vector2(-63.0f  ,  -68.0f   ),
        new Vector2(380.0f  ,   -53.0f  ),
        new Vector2(382.0f  ,    194.0f ),
        new Vector2(-382.0f ,    194.0f ),
        new Vector2(-380.0f ,   -53.0f  )
    };

    /// <summary>
    /// static readonly fixes only the array reference; assigning an element at runtime changes the
    /// value for every reader of the table.
    /// </summary>
    public static readonly Vector2[] CHIPBAR_POSITION = new Vector2[]
    {
        new Vector2(2.0f    ,   -84.0f  ),
        new Vector2(2.0f    ,   -74.0f  ),
        new Vector2(2.0f    ,   -74.0f  ),
        new Vector2(2.0f    ,   -74.0f  ),
        new Vector2(2.0f    ,   -74.0f  )
    };

    public static readonly Vector2[] PLAYER_CHIP_POSITION = new Vector2[]
    {
        new Vector2(68.0f   ,     5.0f  ),
        new Vector2(10.0f   ,     5.0f  ),
        new Vector2(10.0f   ,     5.0f  ),
        new Vector2(10.0f   ,     5.0f  ),
        new Vector2(10.0f   ,     5.0f  )
    };

    /// <summary>
    /// Entries 0 to 2 share one offset, and the x sign flips for entries 3 and 4.
    /// </summary>
    public static readonly Vector2[] DEALER_ICON_POSITION = new Vector2[]
    {
        new Vector2(-50.0f  ,    60.0f  ),
        new Vector2(-50.0f  ,    60.0f  ),
        new Vector2(-50.0f  ,    60.0f  ),
        new Vector2(50.0f   ,    60.0f  ),
        new Vector2(58.0f   ,    60.0f  )
    };

    public static readonly Vector2[] BET_POSITION = new Vector2[]
    {
        new Vector2(-123.0f ,   -38.0f  ),
        new Vector2(-122.0f ,   -28.0f  ),
        new Vector2(-179.0f ,     1.0f  ),
        new Vector2(178.0f  ,    -31.0f ),
        new Vector2(125.0f  ,    -6.0f  )
    };

    public static readonly Vector2[] ARROW_POSITION = new Vector2[]
    {
        new Vector2(-86.0f  ,     10.0f ),
        new Vector2(-82.0f  ,     22.0f ),
        new Vector2(-84.0f  ,   -12.0f  ),
        new Vector2(84.0f   ,   -27.0f  ),
        new Vector2(84.0f   ,    42.0f  )
    };

    public static readonly Vector2[] CHAT_POSITION = new Vector2[]
    {
        new Vector2(63.0f   ,    94.0f  ),
        new Vector2(-39.0f  ,    94.0f  ),
        new Vector2(-70.0f  ,    94.0f  ),
        new Vector2(45.0f   ,    88.0f  ),
        new Vector2(35.0f   ,    94.0f  )
    };

    /// <summary>
    /// A negative x scale mirrors an object horizontally in Unity, so slots 1 and 2 are flipped
    /// here while 0, 3 and 4 keep scale 1.
    /// </summary>
    public static readonly float[] CHAT_GROUP_SCALE_X = new float[]
    {
        1.0f,
        -1.0f,
        -1.0f,
        1.0f,
        1.0f
    };
}
