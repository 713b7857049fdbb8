using System;

// Field types of the GranRun* holders of the older OnGUI screens; nothing in this part of the game draws them.

[Serializable]
public class GUITextureControl
{
}

[Serializable]
public class GUILabelControl
{
}

[Serializable]
public class GUIButtonControl
{
}

[Serializable]
public class GUIScrollViewControl
{
}

[Serializable]
public class SmartTexture2D
{
}
