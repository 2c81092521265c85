// Stand-in for Stan's Assets' FB_UserInfo and FB_ProfileImageSize: the user's name and profile pictures.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum FB_ProfileImageSize
{
    large,
    normal,
    small,
    square
}

public class FB_UserInfo
{
    public event Action<FB_UserInfo> OnProfileImageLoaded = delegate { };

    private readonly Dictionary<FB_ProfileImageSize, Texture2D> images = new Dictionary<FB_ProfileImageSize, Texture2D>();

    public string Name { get; private set; }

    public FB_UserInfo(string name)
    {
        Name = name;
    }

    // Makes a blank square picture: large 200, normal 100, small and square 50 pixels a side.
    public void LoadProfileImage(FB_ProfileImageSize size)
    {
        int side = size == FB_ProfileImageSize.large ? 200 : size == FB_ProfileImageSize.normal ? 100 : 50;
        images[size] = new Texture2D(side, side);
        OnProfileImageLoaded(this);
    }

    // The picture loaded for that size, or null before LoadProfileImage.
    public Texture2D GetProfileImage(FB_ProfileImageSize size)
    {
        Texture2D image;
        images.TryGetValue(size, out image);
        return image;
    }
}
