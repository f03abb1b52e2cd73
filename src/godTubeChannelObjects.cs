/*
 * Holds one channel's data: the constructor copies seven values into settable properties, and
 * CompareTo orders channels by Order, so a sort of orders 3, 1, 2 gives 1, 2, 3. A null other in
 * CompareTo throws NullReferenceException.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One God Tube channel with its clips. Sorts by Order ascending.
/// </summary>
public class godTubeChannelObjects : IComparable<godTubeChannelObjects>
{
    public godTubeChannelObjects(int order, string subscribers, string channelname, string info, Sprite channelimage, Sprite channelbannerimage, List<VideoObjects> videolist)
    {
        this.Order = order;
        this.Subscribers = subscribers;
        this.ChannelName = channelname;
        this.Info = info;
        this.ChannelImage = channelimage;
        this.ChannelBannerImage = channelbannerimage;
        // The list is stored by reference, so later changes to the caller's list show here.
        this.VideoList = videolist;
    }
    public int Order { get; set; }
    public string Subscribers { get; set; }
    public string ChannelName { get; set; }
    public string Info { get; set; }
    public Sprite ChannelImage { get; set; }
    public Sprite ChannelBannerImage { get; set; }
    public List<VideoObjects> VideoList { get; set; }

    public int CompareTo(godTubeChannelObjects other)
    {
        return this.Order.CompareTo(other.Order);
    }
}
