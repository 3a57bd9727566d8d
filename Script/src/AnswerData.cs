/*
 * Plain container of seven public integer fields, with no methods or validation.
 */
using UnityEngine;

public class AnswerData
{
    public int m_nLeftAnswerCount;
    public int m_nBuyAnswerCount;
    public int m_nAnswerCount;
    public int m_nCorrectAnswerCount;
    public int m_nCurrentQuesID;
    public int m_nActivityID;
    public int m_eSubType;
}
