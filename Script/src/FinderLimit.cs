/*
 * Pathfinding limits held as enum values; both unreachable markers share the value 10000.
 */
using UnityEngine;

public enum FinderLimit
{
    // 表示FindPath和FindPathKKVer2中，对派生顶点的索引的最大值
    MAX_VERTEX_NUM = 100,

    // 表示：FindPath函数用来判定无法到达的整数。
    INVALID_PATH_VALUE = 10000,

    // 表示：FindPathKKVer2函数用来判定无法到达的整数。
    INVALID_ARCH_VALUE = 10000
}
