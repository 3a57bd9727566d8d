using System;
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class Utility
{
    static MatchEvaluator rp;
    /// <summary>
    /// child相对于parent的位置
    /// </summary>
    public static Vector3 CalcRelationPostion(Transform parent, Transform child)
    {
        // Walks up from child, applying each ancestor's localScale and then its localPosition,
        // with rotation not included. The parent's own scale and position are applied too before
        // the loop stops. For example, child local (1,0,0) under a parent with scale 2 and local
        // (0,5,0) gives (2,5,0). If parent is not an ancestor, the walk runs up to the root.
        if (parent == child)
        {
            return Vector3.zero;
        }
        Vector3 postion = child.localPosition;
        Transform tran = child;
        while (tran != parent)
        {
            tran = tran.parent;
            if (tran == null) break;
            postion = Vector3.Scale(tran.localScale, postion) + tran.localPosition;
        }
        return postion;
    }

    // 对整数list进行快速排序
    public static void QuickSort(List<long> list, int low, int high)
    {
        // low and high are inclusive indices, so a whole list is sorted by passing 0 and Count -
        // 1. An empty or one-item range returns at once.
        if (high <= low)
        {
            return;
        }
        int i = Partition(list, low, high);
        QuickSort(list, low, i - 1);
        QuickSort(list, i + 1, high);
    }

    /// <summary>
    /// Uses list[low] as the pivot, and values equal to it move left. After the scan, the pivot is
    /// swapped into its final slot and that index is returned. For example, [3,1,4,2] becomes
    /// [2,1,3,4] and 2 is returned.
    /// </summary>
    public static int Partition(List<long> list, int low, int high)
    {
        int left = low;
        int right = high;
        long temp = 0;
        long standValue = list[low];

        while (left < right)
        {
            // 当左边数值小于等于枢轴，则左边往右移，继续比较
            while (left < right && list[left] <= standValue)
            {
                ++left;
            }
            // 当右边数值大于枢轴，则右边往左移，继续比较
            while (left < right && list[right] > standValue)
            {
                --right;
            }
            if (left < right)
            {
                temp = list[left];
                list[left] = list[right];
                list[right] = temp;
            }
        }

        temp = standValue;
        if (temp < list[right])
        {
            list[low] = list[right - 1];
            list[right - 1] = temp;
            return right - 1;
        }
        else
        {
            list[low] = list[right];
            list[right] = temp;

            return right;
        }
    }

    // 对整数数组进行快速排序
    public static void QuickSort(long[] array, int low, int high)
    {
        // The array counterpart of the list sort, with the same inclusive bounds and partition
        // steps.
        if (high <= low)
        {
            return;
        }
        int i = Partition(array, low, high);
        QuickSort(array, low, i - 1);
        QuickSort(array, i + 1, high);
    }

    public static int Partition(long[] array, int low, int high)
    {
        int left = low;
        int right = high;
        long temp = 0;
        long standValue = array[low];

        while (left < right)
        {
            // 当左边数值小于等于枢轴，则左边往右移，继续比较
            while (left < right && array[left] <= standValue)
            {
                ++left;
            }
            // 当右边数值大于枢轴，则右边往左移，继续比较
            while (left < right && array[right] > standValue)
            {
                --right;
            }
            if (left < right)
            {
                temp = array[left];
                array[left] = array[right];
                array[right] = temp;
            }
        }

        temp = standValue;
        if (temp < array[right])
        {
            array[low] = array[right - 1];
            array[right - 1] = temp;
            return right - 1;
        }
        else
        {
            array[low] = array[right];
            array[right] = temp;

            return right;
        }
    }

    public static string HexNumber2Unicode(string input)
    {
        Regex reHex = new Regex(@"\\u([0-9a-f]{4})");
        string utf8 = "";
        utf8 = reHex.Replace(input,
            match => ((char)Convert.ToInt32(match.Groups[1].Value, 16)).ToString());
        return utf8;
    }
}
