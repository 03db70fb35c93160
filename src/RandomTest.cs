using System.Collections.Generic;
using UnityEngine;
using RandomTool;

/// <summary>
/// Draws one item from RandomList 30 times and logs the Weight and original Index of each draw.
/// </summary>
public class RandomTest : MonoBehaviour
{
    public List<RandomObject> RandomList = new List<RandomObject>();
    // Start is called before the first frame update
    void Start()
    {
        for(int i = 0; i < 30; i++)
        {
            // With one or fewer entries the list comes back unweighted. An empty list makes
            // list[0] throw.
            var list = RandomHelper.GetRandomList(RandomList, 1);
            print("這次取的隨機值 權重 是:" + list[0].Weight + "是表列內的第 " +list[0].Index + "種 ");
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
