/*
 * Serializable chapter record: its index, saved status and list of story lines.
 */
using System;
using System.Collections.Generic;

[Serializable]
    public class ChapterStory
    {
     public int StoryIndex;
     public int Status;
     public List<StoryData> StoryData_List;
    }
