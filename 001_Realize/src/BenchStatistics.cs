/*
 * Summarizes a float sequence into count, mean, min, max, population variance and standard
 * deviation, and formats them as one report line.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BenchStatistics {
    public float ave;
    public float max;
    public float min;
    public int num;
    public float stddev;
    public float var;

    public BenchStatistics() {
    }

    public BenchStatistics(IEnumerable<float> ds) {
        Calc(ds);
    }

    public void Calc(IEnumerable<float> ds) {
        num = ds.Count<float>();
        if (num > 0) {
            ave = ds.Average();
            max = ds.Max();
            min = ds.Min();
            // Divides by num, not num-1: 1, 2, 3 give var 0.67, stddev 0.82. Empty input only
            // logs, and fields other than num keep their old values.
            var = ds.Sum((float d) => Mathf.Pow(d - ave, 2)) / (float)num;
            stddev = Mathf.Sqrt(var);
        } else {
            Debug.LogError("**** error : no data *****");
        }
    }

    public string ToReport() {
        // Prints e.g. "2.00 n 3 r 1.00 3.00 v 0.67".
        return string.Format("{0:f2} n {1} r {2:f2} {3:f2} v {4:f2}", new object[]
        {
            ave,
            num,
            min,
            max,
            var
        });
    }
}
