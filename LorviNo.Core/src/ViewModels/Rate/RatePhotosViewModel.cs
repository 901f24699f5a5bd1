/*
 * Runs a photo rating screen for one task. Photos are fetched into a queue and handed to the view
 * one at a time. Each is then accepted or rejected through the tasks service, with one-step undo
 * that puts the last rated photo back at the front. Photos that were handed out but not yet rated
 * wait in _currentPhotos, so every RatePhoto call must follow a GetNextPhoto. A drawing mode turns
 * touch gestures into colored SkiaSharp strokes painted over the photo. The view supplies the
 * canvas facade and the begin and end draw handlers, and receives a surface snapshot when drawing
 * ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Resources;
using LorviNo.Core.Services;
using LorviNo.Core.Services.Tasks;
using LorviNo.Core.ViewModels.Base;
using MvvmCross.Base;
using Refit;
using LorviNo.Networking.Models.Requests.Rate;
using SkiaSharp;
using Xamarin.Essentials;

namespace LorviNo.Core.ViewModels.Rate
{
    public class RatePhotosViewModel : BaseApplicationMvxViewModel<RatePhotosViewModelNavigationData>,
        IGestureRecongnizerCallback
    {
        public const string RatePhotoTutorialSeen = "RatePhotoTutorialSeen";

        /// <summary>
        /// Implemented by the view. Invalidate requests a repaint. ConvertToPixel maps gesture
        /// coordinates into the canvas space where the paths are stored.
        /// </summary>
        public interface ICanvasFacade
        {
            void Invalidate();
            SKPoint ConvertToPixel(int x, int y);
        }

        /// <summary>
        /// Raised at the end of every Reload, 200 ms after the queues and flags are updated.
        /// </summary>
        public event Action OnNotifyImagesLoaded;

        private readonly IRestService _rest;
        private readonly IMvxMainThreadDispatcher _dispatcher;
        private readonly ITasksService _tasksService;

        public string TutorialTitle => UserInterface.TutorialTitle;
        
        public string TutorialDescription => UserInterface.TutorialDescription;

        public string ButtonText => UserInterface.Next;

        private bool _dataLoadingInProgress;

        private bool _shouldHideEmptyScreen;

        public int? AndroidStyle;

        private long _taskId;

        /// <summary>
        /// Set in Prepare and copied onto every photo fetched in Reload.
        /// </summary>
        private string _rateInfoBarFormattingString;

        /// <summary>
        /// The handler returns whether drawing mode may start; with no handler attached,
        /// DrawOnPhoto keeps drawing off.
        /// </summary>
        public event Func<bool> OnBeginDraw;
        /// <summary>
        /// Receives the most recent surface snapshot when drawing mode is left.
        /// </summary>
        public event Action<SKImage> OnEndDraw;
        
        private SKBitmap _skBitmap;
        private SKPath _currentPath;
        private SKImage _snapshot;
        /// <summary>
        /// Set by SetBitmap. PaintSurface divides the surface size by it and scales the canvas by
        /// it, so it must be set to a non-zero value before the first paint.
        /// </summary>
        private float _scale;
        /// <summary>
        /// Raised whenever the strokes change; the next PaintSurface stores a surface snapshot and
        /// clears the flag.
        /// </summary>
        private bool _takeSnapshot;
        /// <summary>
        /// The most recently rated photo. When it is non-null, CanUndo is true and Reload requeues
        /// photos locally instead of fetching.
        /// </summary>
        private RatePhoto _lastRatePhoto;
        private bool _tutorialActive;
        private bool _isDrawing;
        private bool _drawingBlack;
        private bool _drawingBlue;
        private bool _drawingRed;
        private bool _isCommentEditVisible;
        private string _commentText;

        public ICanvasFacade CanvasFacade { get; set; }

        public RatePhotosViewModel(IRestService rest, ITasksService tasksService, IMvxMainThreadDispatcher dispatcher)
        {
            _rest = rest;
            _tasksService = tasksService;
            _dispatcher = dispatcher;
            Photos = new Queue<RatePhoto>();
        }

        /// <summary>
        /// Photos not yet handed to the view, in display order.
        /// </summary>
        public Queue<RatePhoto> Photos { get; }

        public bool CanUndo => _lastRatePhoto != null;

        public bool TutorialActive
        {
            get => _tutorialActive;
            set => SetProperty(ref _tutorialActive, value);
        }

        public bool IsDrawing
        {
            get => _isDrawing;
            set => SetProperty(ref _isDrawing, value);
        }

        public bool DrawingBlack
        {
            get => _drawingBlack;
            set => SetProperty(ref _drawingBlack, value);
        }

        public bool DrawingBlue
        {
            get => _drawingBlue;
            set => SetProperty(ref _drawingBlue, value);
        }

        public bool DrawingRed
        {
            get => _drawingRed;
            set => SetProperty(ref _drawingRed, value);
        }

        public bool IsCommentEditVisible
        {
            get => _isCommentEditVisible;
            set => SetProperty(ref _isCommentEditVisible, value);
        }

        public string CommentText
        {
            get => _commentText;
            set => SetProperty(ref _commentText, value);
        }

        /// <summary>
        /// Finished strokes with the newest on top. UndoDraw pops from the top, and PaintSurface
        /// draws the stack reversed so older strokes are painted first.
        /// </summary>
        private Stack<SKPath> _completedPaths = new Stack<SKPath>();
        /// <summary>
        /// The color each finished stroke had when its gesture ended, keyed by the path instance.
        /// </summary>
        private readonly Dictionary<SKPath, SKColor> _colors = new Dictionary<SKPath, SKColor>();
        private readonly SKColor _black = SKColor.Parse("#000");
        private readonly SKColor _blue = SKColor.Parse("#007aff");
        private readonly SKColor _red = SKColor.Parse("#ff3a40");
        /// <summary>
        /// Photos handed out by GetNextPhoto and not yet rated; this may include nulls. RatePhoto
        /// dequeues the oldest, and the comment commands Peek it as the photo being shown.
        /// </summary>
        private Queue<RatePhoto> _currentPhotos = new Queue<RatePhoto>();

        public bool DataLoadingInProgress
        {
            get => _dataLoadingInProgress;
            set => SetProperty(ref _dataLoadingInProgress, value);
        }

        public bool ShouldHideEmptyScreen
        {
            get => _shouldHideEmptyScreen;
            set => SetProperty(ref _shouldHideEmptyScreen, value);
        }

        /// <summary>
        /// Clears the undo state before reloading, so a resume always fetches from the service
        /// rather than taking the local requeue branch.
        /// </summary>
        public override async void Resumed()
        {
            base.Resumed();
            ShouldHideEmptyScreen = true;
            _lastRatePhoto = null;
            await this.RaisePropertyChanged(nameof(CanUndo));
            await Reload();
        }

        public async Task Reload()
        {
            DataLoadingInProgress = true;
            ShouldHideEmptyScreen = true;
            
            // Undo branch, with no network call. The queue is rebuilt as the last rated photo,
            // then the handed-out photos, then the rest. For example, last=A, current=[B] and
            // Photos=[C,D] become Photos=[A,B,C,D] with current empty.
            if (_lastRatePhoto != null)
            {
                var oldCurrentPhotos = _currentPhotos.ToList();
                var oldPhotos = Photos.ToList();
                Photos.Clear();
                _currentPhotos.Clear();
                Photos.Enqueue(_lastRatePhoto);
                foreach (var oldCurrentPhoto in oldCurrentPhotos) Photos.Enqueue(oldCurrentPhoto);
                foreach (var oldPhoto in oldPhotos) Photos.Enqueue(oldPhoto);
                _lastRatePhoto = null;
            }
            else
            {
                // If the fetch fails, Photos is left as it was.
                var photos = await _tasksService.GetPhotosToRateAsync(_taskId);
                if (photos.IsSuccess)
                {
                    // Only Photos is replaced; any photos already handed out stay in
                    // _currentPhotos.
                    Photos.Clear();
                    foreach (var ratePhoto in photos.Results)
                    {
                        ratePhoto.RateInfoBarFormattingString = _rateInfoBarFormattingString;
                        Photos.Enqueue(ratePhoto);
                    }
                }
            }
            
            ShouldHideEmptyScreen = CheckEmptyScreenShouldBeHidden();
            
            DataLoadingInProgress = false;
            
            await Task.Delay(200);
            
            OnNotifyImagesLoaded?.Invoke();
        }

        /// <summary>
        /// True while any non-null photo is queued or handed out. Nulls that GetNextPhoto enqueues
        /// on an empty queue don't count.
        /// </summary>
        private bool CheckEmptyScreenShouldBeHidden()
        {
            return Photos.Any(p => p != null) ||
                  _currentPhotos.Any(p => p != null);
        }

        /// <summary>
        /// Returns null when the queue is empty but still enqueues that null into _currentPhotos.
        /// The comment commands check for the null they may then Peek.
        /// </summary>
        public RatePhoto GetNextPhoto()
        {
            RatePhoto photo = null;
            if (Photos.Any())
            {
                photo = Photos.Dequeue();
            }

            ShouldHideEmptyScreen = CheckEmptyScreenShouldBeHidden();

            _currentPhotos.Enqueue(photo);

            return photo;
        }

        /// <summary>
        /// Sends the accept or reject rating and the photo's comment; the photo must not be null.
        /// If the photo was drawn on, the drawing upload starts alongside the rating. Whatever the
        /// response, the oldest handed-out photo is dequeued and this photo becomes the undo
        /// target. The result only tells whether the service accepted the rating.
        /// </summary>
        public async Task<bool> RatePhoto(RatePhoto photo, bool rating)
        {
            DataLoadingInProgress = true;
            ShouldHideEmptyScreen = true;
            if (photo.ImageChanged)
            {
                // Started without awaiting, so the rating request does not wait for the upload;
                // upload errors only appear as a 4-second error sidebar.
                _ = Task.Run(async () =>
                {
                    try
                    {
                        using (var stream = photo.NewImage.Encode().AsStream())
                        {
                            // The tick count makes repeated uploads for the same task and photo
                            // produce distinct file names.
                            var streamPart = new StreamPart(stream, $"drawn_photo_{photo.TaskID}_{photo.PhotoID}_{DateTime.Now.Ticks}.jpg", "image/jpeg");
                            await _tasksService.AddDrawing(photo.PhotoID, streamPart);
                        }
                    }
                    catch (Exception ex)
                    {
                        ShowSidebarMvxMessage.Publish(this, UserInterface.ErrorOccured, ex.Message, SidebarType.Error, 4000);
                    }
                });
            }
            // WillUploadImage mirrors ImageChanged, matching whether the upload task above was
            // started.
            var ratePhotoRequest = new RatePhotoRequest
            {
                AnswerID = photo.PhotoID,
                IsAccepted = rating,
                Comment = photo.Comment,
                WillUploadImage = photo.ImageChanged
            };
            var response = await _tasksService.RatePhoto(ratePhotoRequest);
            var wasRated = response.IsSuccess;
            DataLoadingInProgress = false;
            ShouldHideEmptyScreen = CheckEmptyScreenShouldBeHidden();
            // Dequeues whether or not the rating succeeded; it throws InvalidOperationException if
            // nothing is handed out.
            _currentPhotos.Dequeue();
            _lastRatePhoto = photo;
            await this.RaisePropertyChanged(nameof(CanUndo));

            return wasRated;
        }

        /// <summary>
        /// Needs _lastRatePhoto to be set, which is what CanUndo reports. On success, Reload takes
        /// its undo branch: it puts the photo back at the front and clears _lastRatePhoto, then
        /// CanUndo is refreshed. On failure the service's error messages show for 4 seconds and the
        /// undo target is kept.
        /// </summary>
        public ICommand UndoLastRate
            => new MvxExceptionGuardedCommand(async () =>
            {
                var response = await _tasksService.UndoRatePhoto(_lastRatePhoto.PhotoID);
                if (response.IsSuccess)
                {
                    await Reload();
                    await this.RaisePropertyChanged(nameof(CanUndo));
                }
                else
                {    var sidebarData = new SidebarPresentationData
                     {
                         Title = UserInterface.ErrorOccured,
                         Message = response.FormattedErrorMessages,
                         Duration = 4000,
                         SidebarType = SidebarType.Error
                     };
                     ServicesLocation.Messenger.Publish(new ShowSidebarMvxMessage(this, sidebarData));
                }
            });

        /// <summary>
        /// Works on the oldest handed-out photo. It does nothing if that photo is null, has an
        /// error, or the editor is already open. Otherwise it locks interaction, loads the photo's
        /// existing comment into the editor and shows it.
        /// </summary>
        public ICommand CommentOnPhoto
            => new MvxExceptionGuardedCommand(() =>
            {
                var photo = _currentPhotos.Peek();
                if (photo == null || photo.HasError || IsCommentEditVisible)
                {
                    return;
                }

                ServicesLocation.Messenger.Publish(new LockRatePhotoInteractionMessage(this, true));

                CommentText = photo.Comment;
                
                IsCommentEditVisible = true;
            });

        /// <summary>
        /// Hides the keyboard and unlocks interaction first. The text is stored on the photo, and
        /// the editor closed, only when the oldest handed-out photo is non-null.
        /// </summary>
        public ICommand SaveComment
            => new MvxExceptionGuardedCommand(() =>
            {
                ServicesLocation.Messenger.Publish(new ChangeSoftInputStateMessage(this, false));
                ServicesLocation.Messenger.Publish(new LockRatePhotoInteractionMessage(this, false));
                var photo = _currentPhotos.Peek();
                if (photo == null)
                {
                    return;
                }
                
                photo.Comment = CommentText;
                IsCommentEditVisible = false;
            });

        /// <summary>
        /// The photo's comment is left untouched; CommentText is overwritten on the next
        /// CommentOnPhoto.
        /// </summary>
        public ICommand CancelComment
            => new MvxExceptionGuardedCommand(() =>
            {
                ServicesLocation.Messenger.Publish(new ChangeSoftInputStateMessage(this, false));
                ServicesLocation.Messenger.Publish(new LockRatePhotoInteractionMessage(this, false));
                IsCommentEditVisible = false;
            });

        /// <summary>
        /// Toggles drawing mode and does nothing while the comment editor is open. Leaving the mode
        /// discards all strokes and hands the last snapshot to OnEndDraw. Entering asks
        /// OnBeginDraw, selects black, and requests a snapshot on the next repaint.
        /// </summary>
        public ICommand DrawOnPhoto
            => new MvxExceptionGuardedCommand(() =>
            {
                if (IsCommentEditVisible)
                {
                    return;
                }
                
                if (IsDrawing)
                {
                    // The strokes are dropped here; only the snapshot passed on the next line
                    // still carries them.
                    _currentPath = null;
                    _completedPaths.Clear();
                    _colors.Clear();
                    OnEndDraw?.Invoke(_snapshot);
                    IsDrawing = false;
                }
                else
                {
                    if (OnBeginDraw == null)
                    {
                        IsDrawing = false;
                    }
                    else
                    {
                        // If the handler refuses, all three color flags end up false, and
                        // CurrentColor then falls back to black.
                        IsDrawing = OnBeginDraw();
                        DrawingBlack = IsDrawing;
                        DrawingBlue = false;
                        DrawingRed = false;
                        _takeSnapshot = true;
                        CanvasFacade.Invalidate();
                    }
                }
            });

        /// <summary>
        /// Sets one color flag and clears the other two. This affects the stroke in progress and
        /// later strokes; finished strokes keep their stored color.
        /// </summary>
        public ICommand BlackColor
            => new MvxExceptionGuardedCommand(() =>
            {
                DrawingBlack = true;
                DrawingBlue = false;
                DrawingRed = false;
            });

        public ICommand BlueColor
            => new MvxExceptionGuardedCommand(() =>
            {
                DrawingBlack = false;
                DrawingBlue = true;
                DrawingRed = false;
            });

        public ICommand RedColor
            => new MvxExceptionGuardedCommand(() =>
            {
                DrawingBlack = false;
                DrawingBlue = false;
                DrawingRed = true;
            });

        /// <summary>
        /// Removes the newest finished stroke if there is one, then requests a snapshot and a
        /// repaint, so the snapshot given to OnEndDraw no longer contains that stroke. With no
        /// strokes it still repaints.
        /// </summary>
        public ICommand UndoDraw
            => new MvxExceptionGuardedCommand(() =>
            {
                if (_completedPaths.Any())
                {
                    var path = _completedPaths.Pop();

                    if (_colors.ContainsKey(path))
                    {
                        _colors.Remove(path);
                    }
                }

                _takeSnapshot = true;
                // The repaint is dispatched to the main thread, and the returned task is not
                // awaited.
                MainThread.InvokeOnMainThreadAsync(() =>
                {
                    CanvasFacade.Invalidate();
                });
            });

        public ICommand CloseTutorial => new MvxExceptionGuardedCommand(
            () =>
            {
                TutorialActive = false;
            });

        public ICommand ShowTutorial => new MvxExceptionGuardedCommand(
            () =>
            {
                TutorialActive = true;
            });

        /// <summary>
        /// Called by the view with the photo to paint under the strokes and the scale between
        /// surface pixels and drawing units.
        /// </summary>
        public void SetBitmap(SKBitmap bitmap, float scale)
        {
            _skBitmap = bitmap;
            _scale = scale;
        }

        /// <summary>
        /// Redraws everything on each call. It clears the canvas, draws the photo so it fills the
        /// area, draws finished strokes oldest first and then the stroke in progress, and captures
        /// a snapshot if one was requested.
        /// </summary>
        public void PaintSurface(SKSurface surface, SKImageInfo info)
        {
            // The size is in drawing units; for example, a 1080x1920 surface at scale 3 gives
            // 360x640.
            var size = new SKSize(info.Width/_scale, info.Height/_scale);

            var canvas = surface.Canvas;

            canvas.Scale(_scale);
            canvas.Clear();

            using (var paint = new SKPaint())
            {
                paint.Style = SKPaintStyle.Stroke;
                paint.Color = CurrentColor();
                paint.StrokeWidth = 10;
                paint.StrokeCap = SKStrokeCap.Round;
                paint.StrokeJoin = SKStrokeJoin.Round;
                
                if (_skBitmap != null)
                {
                    // First fits the photo to the area's height and centres it horizontally. If
                    // that leaves side margins (left > 0), it refits to the width and centres
                    // vertically, so the image always covers the area and the overflow is cropped
                    // evenly. For a 360x640 area, a 1000x1000 bitmap gives ratio 0.64, width 640
                    // and left -140, so the height fit is kept. A 1000x2000 bitmap gives width 320
                    // and left 20, so it refits: ratio 0.36, height 720, top -40.
                    var ratio = size.Height / _skBitmap.Height;
                    var imageWidth = _skBitmap.Width * ratio;
                    var left = (size.Width - imageWidth) / 2;
                    var rect = new SKRect(left, 0, imageWidth + left, size.Height);
                    if (left > 0)
                    {
                        ratio = size.Width / _skBitmap.Width;
                        var imageHeight = _skBitmap.Height * ratio;
                        var top = (size.Height - imageHeight) / 2;
                        rect = new SKRect(0, top, size.Width, imageHeight + top);
                    }
                    canvas.DrawBitmap(_skBitmap, rect);
                }

                // draw the completed paths
                foreach (var path in _completedPaths.Reverse())
                {
                    // Each finished stroke is painted in the color stored when its gesture ended,
                    // not in the current selection.
                    if (_colors.ContainsKey(path)) paint.Color = _colors[path];
                    canvas.DrawPath(path, paint);
                }

                // draw the working/current path
                if (_currentPath != null)
                {
                    // The stroke in progress follows the current selection, so a color change
                    // mid-stroke recolors the whole stroke.
                    paint.Color = CurrentColor();
                    canvas.DrawPath(_currentPath, paint);
                }

                if (_takeSnapshot)
                {
                    _takeSnapshot = false;
                    // Taken after every stroke is painted, so the snapshot holds the photo
                    // together with its strokes.
                    _snapshot = surface.Snapshot();
                }
            }
        }

        /// <summary>
        /// Returns black unless DrawingBlue or DrawingRed is set; if both are set, blue wins.
        /// </summary>
        private SKColor CurrentColor()
        {
            var color = _black;
            if (DrawingBlue)
            {
                color = _blue;
            }
            else if (DrawingRed)
            {
                color = _red;
            }

            return color;
        }

        /// <summary>
        /// Down starts a new path at the converted point, Move extends it with a straight line, and
        /// Up pushes it onto the finished stack with the current color and requests a snapshot.
        /// Move and Up rely on a preceding Down having set _currentPath. Every gesture ends with a
        /// repaint.
        /// </summary>
        public void OnGesture(MoveType moveType, float offsetX, float offsetY)
        {
            switch (moveType)
            {
                // start drawing path
                case MoveType.Down:
                    var path = new SKPath();
                    var p = CanvasFacade.ConvertToPixel((int)offsetX, (int)offsetY);
                    path.MoveTo(p);
                    _currentPath = path;
                    break;
                // move in path
                case MoveType.Move:
                    p = CanvasFacade.ConvertToPixel((int)offsetX, (int)offsetY);
                    _currentPath.LineTo(p);
                    break;
                // finish path
                case MoveType.Up:
                    _takeSnapshot = true;
                    _completedPaths.Push(_currentPath);
                    // Each Down creates a new path instance, so each stroke is keyed once.
                    _colors.Add(_currentPath, CurrentColor());
                    _currentPath = null;
                    break;
            }

            CanvasFacade.Invalidate();
        }

        /// <summary>
        /// Stores the task whose photos Reload fetches and the formatting string that is copied
        /// onto each fetched photo.
        /// </summary>
        public override void Prepare(RatePhotosViewModelNavigationData navigationData)
        {   
            base.Prepare();
            _taskId = navigationData.TaskID;
            _rateInfoBarFormattingString = navigationData.RateInfoBarFormattingString;
        }
    }
}
