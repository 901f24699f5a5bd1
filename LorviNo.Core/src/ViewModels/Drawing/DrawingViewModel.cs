/*
 * Collects touch gestures into vector strokes, draws them with SkiaSharp and keeps a snapshot of
 * the drawn surface, which the accept command hands to subscribers. OnGesture builds the
 * in-progress path from Down, Move and Up events, converting offsets through CanvasFacade, and
 * pushes each finished stroke onto a stack. Undo pops from that stack. Both stroke completion and
 * undo set a flag and invalidate the canvas, so the next PaintSurface redraws every stroke and
 * then captures the snapshot. CanvasFacade and Scale must be set before gestures or paint calls
 * arrive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Base;
using MvvmCross.ViewModels;
using SkiaSharp;
using Splat;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Rate;

namespace LorviNo.Core.ViewModels.Drawing
{
    public class DrawingViewModel : BaseApplicationMvxViewModel<string>, IGestureRecongnizerCallback
    {
        /// <summary>
        /// Raised by AcceptCommand with the last captured snapshot. That is null until a stroke
        /// completion or undo has led to a paint.
        /// </summary>
        public event Action<SKImage> OnImageAccepted;

        private readonly IMvxMainThreadDispatcher _dispatcher;

        public string ButtonText => UserInterface.Next;

        private bool _anyDrawing;

        /// <summary>
        /// Finished strokes with the most recent on top, so undo removes the latest stroke.
        /// </summary>
        private Stack<SKPath> _completedPaths = new Stack<SKPath>();
        private SKPath _currentPath;
        private SKColor _black = SKColor.Parse("#000");

        private SKImage _snapshot;
        /// <summary>
        /// Set by stroke completion and undo and cleared by PaintSurface once it captures. Only
        /// those repaints replace _snapshot, not every Move frame.
        /// </summary>
        private bool _takeSnapshot;

        public float Scale { get; set; }

        public RatePhotosViewModel.ICanvasFacade CanvasFacade { get; set; }

        public bool AnyDrawing
        {
            get => _anyDrawing;
            set => SetProperty(ref _anyDrawing, value);
        }

        public DrawingViewModel(IMvxMainThreadDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public ICommand UndoDrawCommand => new MvxExceptionGuardedCommand(() =>
        {
            // With no strokes, undo skips the pop and only repaints.
            if (_completedPaths.Any())
            {
                _completedPaths.Pop();
            }

            if (!_completedPaths.Any())
            {
                AnyDrawing = false;
            }

            _takeSnapshot = true;
            // Invalidation is posted through the main-thread dispatcher. The repaint it causes
            // takes a fresh snapshot without the removed stroke.
            _dispatcher.RequestMainThreadAction(CanvasFacade.Invalidate);
        });

        public ICommand AcceptCommand => new MvxExceptionGuardedCommand(async () =>
        {
            OnImageAccepted?.Invoke(_snapshot);
        });

        public void PaintSurface(SKSurface surface, SKImageInfo info)
        {
            var canvas = surface.Canvas;
            // Scaling is set before clearing and drawing, so every path coordinate is multiplied
            // by Scale on the surface.
            canvas.Scale(Scale);
            canvas.Clear(SKColor.Empty);

            SKPaint paint = new SKPaint()
            {
                Style = SKPaintStyle.Stroke,
                Color = _black,
                StrokeWidth = 5,
                StrokeCap = SKStrokeCap.Round,
                StrokeJoin = SKStrokeJoin.Round,
                IsAntialias = true
            };

            // Enumerating a stack yields the newest stroke first. Reverse draws strokes from
            // oldest to newest, so later strokes stay on top where they overlap.
            foreach (var path in _completedPaths.Reverse())
            {
                canvas.DrawPath(path, paint);
            }

            if (_currentPath != null)
            {
                canvas.DrawPath(_currentPath, paint);
            }

            // The snapshot is taken after all paths are drawn, so it holds the complete picture.
            if (_takeSnapshot)
            {
                _takeSnapshot = false;
                _snapshot = surface.Snapshot();
            }
        }

        /// <summary>
        /// Move and Up rely on a preceding Down having created _currentPath.
        /// </summary>
        public void OnGesture(MoveType moveType, float offsetX, float offsetY)
        {
            switch (moveType)
            {
                case MoveType.Down:
                    SKPath intialPath = new SKPath();
                    // Offsets are truncated to int before conversion to pixels, so 12.9 becomes
                    // 12.
                    intialPath.MoveTo(CanvasFacade.ConvertToPixel((int)offsetX, (int)offsetY));
                    _currentPath = intialPath;
                    break;
                case MoveType.Move:
                    _currentPath.LineTo(CanvasFacade.ConvertToPixel((int)offsetX, (int)offsetY));
                    break;
                case MoveType.Up:
                    _takeSnapshot = true;
                    _completedPaths.Push(_currentPath);
                    AnyDrawing = true;
                    _currentPath = null;
                    break;
            }

            // Every gesture repaints, so the stroke is shown while it is being drawn. Unlike undo,
            // this call does not go through the dispatcher.
            CanvasFacade.Invalidate();
        }
    }
}
