/*
 * Field-only data holders: per-stage results, and an id with a string and two counts.
 */
using UnityEngine;

public class stageitemdata
{
    public int starNum;
    public int questionCorrectNum;
    public int questionMaxNum;
}

public class Libaodata
{
    public int m_id;
    public string m_jihuoma;
    public int m_tilinum;
    public int m_daojunum;
}
