/*
 * Records today's date in PlayerPrefs and later compares the current date with it to decide
 * whether a new day has started.
 */
using UnityEngine;

public class Time_Test : MonoBehaviour
{
    public string year;
    public string month;
    public string day;

    // Start is called before the first frame update
    void Start()
    {
        System.DateTime _currentTime = System.DateTime.Now;
        year = _currentTime.Year.ToString();
        month = _currentTime.Date.Month.ToString();
        day = _currentTime.Date.Day.ToString();
        print(_currentTime);
    }

    /// <summary>
    /// Stores year, month and day as three separate integer keys, which IsNextDay reads back.
    /// </summary>
    public void SaveTimeData()
    { 
        System.DateTime _currentTime = System.DateTime.Now;
        year = _currentTime.Year.ToString();
        month = _currentTime.Date.Month.ToString();
        day = _currentTime.Date.Day.ToString();
        PlayerPrefs.SetInt("Year", int.Parse(year));
        PlayerPrefs.SetInt("Month", int.Parse(month));
        PlayerPrefs.SetInt("Day", int.Parse(day));
    }

    /// <summary>
    /// A missing key reads as 0, so IsNextDay returns true before any save. It compares year first,
    /// then month, then day. For example, with the same year and month, a saved day of 10 against a
    /// current day of 11 gives true, while equal days give false.
    /// </summary>
    public bool IsNextDay()
    {
        bool isNextDay = false;
        System.DateTime _currentTime = System.DateTime.Now;
        year = _currentTime.Year.ToString();
        month = _currentTime.Date.Month.ToString();
        day = _currentTime.Date.Day.ToString();

        int _year = PlayerPrefs.GetInt("Year");
        int _month = PlayerPrefs.GetInt("Month");
        int _day = PlayerPrefs.GetInt("Day");

        // A larger current year gives true straight away. Otherwise the month check decides, and
        // that check ignores whether the year is smaller.
        if (int.Parse(year) <= _year)
        {
            if (int.Parse(month) <= _month)
            {
                if (int.Parse(day) <= _day)
                {
                    isNextDay = false;
                }
                else
                {
                    isNextDay = true;
                }
            }
            else
            {
                isNextDay = true;
            }
        }
        else
        {
            isNextDay = true;
        }
        return isNextDay;
    }
}
