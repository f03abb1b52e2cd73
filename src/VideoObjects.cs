/*
 * Holds the data of a video and pairs it with its channel, each with a sort order for List.Sort.
 * Videos sort by their Views string in descending string order. Pairs sort by the same Views
 * order, and ties fall back to the channel's Subscribers.
 */
using System;
using UnityEngine;

public class videoChannelCombinedObjects : IComparable<videoChannelCombinedObjects>
{
    public videoChannelCombinedObjects(VideoObjects vo, godTubeChannelObjects gtco)
    {
        this.VO = vo;
        this.GTCO = gtco;
    }
    public VideoObjects VO { get; set; }
    public godTubeChannelObjects GTCO { get; set; }

    /// <summary>
    /// Equal Views strings fall back to Subscribers, compared this against other, so ascending.
    /// Otherwise other is compared with this, which reverses Views into descending order.
    /// </summary>
    public int CompareTo(videoChannelCombinedObjects other)
    {
        if(this.VO.Views == other.VO.Views)
        {
            return this.GTCO.Subscribers.CompareTo(other.GTCO.Subscribers);
        }
       return other.VO.Views.CompareTo(this.VO.Views); 
    }
}


public class VideoObjects : IComparable<VideoObjects>
{
    public VideoObjects(string length, string videotitle, string videodescription, string views, string uploadtime, Sprite thumbnail, string videourl)
    {
        this.Length = length;
        this.VideoTitle = videotitle;
        this.Views = views;
        this.VideoDescription = videodescription;
        this.Thumbnail = thumbnail;
        this.VideoURL = videourl;
        this.UploadTime = uploadtime;
    }
    public string VideoURL { get; set; }
    public string Length { get; set; }
    public string Views { get; set; }
    public string UploadTime { get; set; }
    public string VideoTitle { get; set; }
    public string VideoDescription { get; set; }
    public Sprite Thumbnail { get; set; }

    /// <summary>
    /// Swapping the operands gives descending string order, so List.Sort puts the largest Views
    /// string first.
    /// </summary>
    public int CompareTo(VideoObjects other)
    {
        return other.Views.CompareTo(this.Views);
    }
}
