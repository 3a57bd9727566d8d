using UnityEngine;

public class SYSCompetitor : Singleton<SYSCompetitor>
{
}
