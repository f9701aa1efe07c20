/*
 * A serializable record for one diary entry: ID, status, date text and summary.
 */
using UnityEngine;

[System.Serializable]
public class DiaryData {
    public int ID;
    public int Status;
    public string Date; //時間
    public string Info; //簡介
}
