// Stands in for Microsoft.Office.Interop.PowerPoint. PowerPoint is a host program these machines lack:
// this plain stand-in keeps in memory what the code hands it (presentations, their slides, each slide's
// shapes and pictures) and runs a slide show by stepping through the slides; it writes no file.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpWindowState { ppWindowNormal = 1, ppWindowMinimized = 2, ppWindowMaximized = 3 }

    public enum PpSlideSizeType { ppSlideSizeOnScreen = 1, ppSlideSizeCustom = 7, ppSlideSizeOnScreen16x9 = 15, ppSlideSizeOnScreen16x10 = 16 }

    public enum PpSlideLayout { ppLayoutTitle = 1, ppLayoutText = 2, ppLayoutBlank = 12 }

    public class Application
    {
        public Presentations Presentations { get; } = new Presentations();
        public PpWindowState WindowState { get; set; } = PpWindowState.ppWindowNormal;
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;

        public void Quit()
        {
            foreach (Presentation p in Presentations.ToArray())
                p.Close();
        }
    }

    public class Presentations : List<Presentation>
    {
        public Presentation Add(MsoTriState WithWindow = MsoTriState.msoTrue)
        {
            Presentation p = new Presentation(this, "");
            base.Add(p);
            return p;
        }

        // The stand-in cannot read .ppt/.pptx files: an existing file opens as a deck without slides.
        public Presentation Open(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse, MsoTriState Untitled = MsoTriState.msoFalse, MsoTriState WithWindow = MsoTriState.msoTrue)
        {
            if (!File.Exists(FileName))
                throw new FileNotFoundException("PowerPoint could not open the file.", FileName);
            Presentation p = new Presentation(this, FileName);
            base.Add(p);
            return p;
        }

        public Presentation Open2007(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse, MsoTriState Untitled = MsoTriState.msoFalse, MsoTriState WithWindow = MsoTriState.msoTrue, MsoTriState OpenAndRepair = MsoTriState.msoFalse)
        {
            return Open(FileName, ReadOnly, Untitled, WithWindow);
        }
    }

    public class Presentation
    {
        private readonly Presentations owner;
        private readonly Master master;
        private SlideShowWindow show;
        private bool closed;

        internal Presentation(Presentations owner, string fullName)
        {
            this.owner = owner;
            FullName = fullName;
            PageSetup = new PageSetup();
            Slides = new Slides(this);
            master = new Master(this);
            SlideShowSettings = new SlideShowSettings(this);
        }

        public string FullName { get; }
        public PageSetup PageSetup { get; }
        public Slides Slides { get; }
        public SlideShowSettings SlideShowSettings { get; }

        // Like PowerPoint, a closed presentation throws when it is used again.
        public Master SlideMaster
        {
            get { CheckOpen(); return master; }
        }

        public SlideShowWindow SlideShowWindow
        {
            get
            {
                CheckOpen();
                if (show == null)
                    throw new InvalidOperationException("SlideShowWindow: no slide show is running.");
                return show;
            }
        }

        internal void StartShow() { show = new SlideShowWindow(this); }

        internal void CheckOpen()
        {
            if (closed)
                throw new InvalidOperationException("The presentation has been closed.");
        }

        public void Close()
        {
            closed = true;
            show = null;
            owner.Remove(this);
        }
    }

    public class PageSetup
    {
        public PpSlideSizeType SlideSize { get; set; } = PpSlideSizeType.ppSlideSizeOnScreen;

        /// <summary>
        /// Fixed at 720 points in this stub, whereas PowerPoint's SlideWidth can be set. The
        /// heights below give 4:3, 16:9 and 16:10 at that width.
        /// </summary>
        public float SlideWidth { get { return 720f; } }

        public float SlideHeight
        {
            get
            {
                switch (SlideSize)
                {
                    case PpSlideSizeType.ppSlideSizeOnScreen16x9: return 405f;
                    case PpSlideSizeType.ppSlideSizeOnScreen16x10: return 450f;
                    default: return 540f;
                }
            }
        }
    }

    public class Master
    {
        private readonly Presentation presentation;
        internal Master(Presentation presentation) { this.presentation = presentation; CustomLayouts = new CustomLayouts(presentation); }
        public CustomLayouts CustomLayouts { get; }
    }

    public class CustomLayouts
    {
        private readonly Presentation presentation;
        internal CustomLayouts(Presentation presentation) { this.presentation = presentation; }
        public CustomLayout this[PpSlideLayout index] { get { return new CustomLayout(presentation, index); } }
    }

    public class CustomLayout
    {
        private readonly Presentation presentation;
        internal CustomLayout(Presentation presentation, PpSlideLayout layout) { this.presentation = presentation; Layout = layout; }
        public PpSlideLayout Layout { get; }
        public float Width { get { return presentation.PageSetup.SlideWidth; } }
        public float Height { get { return presentation.PageSetup.SlideHeight; } }
    }

    public class Slides : List<Slide>
    {
        private readonly Presentation presentation;
        internal Slides(Presentation presentation) { this.presentation = presentation; }

        public new Slide this[int index] { get { return base[index - 1]; } }

        public Slide AddSlide(int Index, CustomLayout pCustomLayout)
        {
            presentation.CheckOpen();
            Slide slide = new Slide(pCustomLayout);
            // An Index past either end is clamped here, where PowerPoint raises an error. Every
            // slide is then renumbered from 1.
            Insert(Math.Max(0, Math.Min(Index - 1, Count)), slide);
            for (int i = 0; i < Count; i++)
                base[i].SlideIndex = i + 1;
            return slide;
        }
    }

    public class Slide
    {
        internal Slide(CustomLayout layout)
        {
            CustomLayout = layout;
            Shapes = new Shapes();
            // Placeholders of the layout: a title on top and, for the text layout, a body box under it.
            float w = layout.Width, h = layout.Height;
            if (layout.Layout != PpSlideLayout.ppLayoutBlank)
                Shapes.Add(new Shape("Title 1", w * 0.05f, h * 0.04f, w * 0.9f, h * 0.17f, null));
            if (layout.Layout == PpSlideLayout.ppLayoutText)
                Shapes.Add(new Shape("Content Placeholder 2", w * 0.05f, h * 0.23f, w * 0.9f, h * 0.7f, null));
        }

        public CustomLayout CustomLayout { get; }
        public Shapes Shapes { get; }
        public int SlideIndex { get; internal set; }
    }

    public class Shapes : List<Shape>
    {
        public new Shape this[int index] { get { return base[index - 1]; } }

        /// <summary>Keeps the picture's bytes (and its file name) in the slide, like an embedded picture.</summary>
        public Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width = -1, float Height = -1)
        {
            byte[] picture = File.ReadAllBytes(FileName);
            // Width and Height of -1 stay -1 in this stub, where PowerPoint takes the picture's
            // own size. LinkToFile and SaveWithDocument are ignored.
            Shape shape = new Shape("Picture " + (Count + 1).ToString(), Left, Top, Width, Height, FileName);
            shape.PictureData = picture;
            Add(shape);
            return shape;
        }
    }

    public class Shape
    {
        internal Shape(string name, float left, float top, float width, float height, string pictureFile)
        {
            Name = name; Left = left; Top = top; Width = width; Height = height; PictureFile = pictureFile;
            TextFrame = new TextFrame();
        }

        public string Name { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public TextFrame TextFrame { get; }
        /// <summary>The file a picture shape was made from (null for a placeholder) and its bytes.</summary>
        public string PictureFile { get; }
        public byte[] PictureData { get; internal set; }
    }

    public class TextFrame
    {
        public TextRange TextRange { get; } = new TextRange();
    }

    public class TextRange
    {
        public string Text { get; set; } = "";
        public Font Font { get; } = new Font();
    }

    public class Font
    {
        public string Name { get; set; } = "Calibri";
        public float Size { get; set; } = 18;
    }

    public class SlideShowSettings
    {
        private readonly Presentation presentation;
        internal SlideShowSettings(Presentation presentation) { this.presentation = presentation; }

        public SlideShowWindow Run()
        {
            presentation.StartShow();
            return presentation.SlideShowWindow;
        }
    }

    public class SlideShowWindow
    {
        internal SlideShowWindow(Presentation presentation) { View = new SlideShowView(presentation); }
        public SlideShowView View { get; }
    }

    /// <summary>Each read of Slide moves the show on by one slide; past the last slide the show has ended and it throws.</summary>
    public class SlideShowView
    {
        private readonly Presentation presentation;
        private int shown;
        internal SlideShowView(Presentation presentation) { this.presentation = presentation; }

        /// <summary>
        /// PowerPoint's View.Slide gives the current slide without moving the show; this stub moves
        /// on at every read.
        /// </summary>
        public Slide Slide
        {
            get
            {
                if (shown >= presentation.Slides.Count)
                    throw new InvalidOperationException("SlideShowView.Slide: the slide show has ended.");
                return presentation.Slides[++shown];
            }
        }
    }

    // Types named by MainForm.ExcelAndTransfers.cs's (unsubscribed) PowerPoint event handlers.
    public class Selection { }
    public class SlideRange { }
    public class DocumentWindow { }
}
