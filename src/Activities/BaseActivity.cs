/*
 * Gives every screen activity shared helpers for hiding the soft keyboard, sliding a
 * status-message card in from the bottom edge and back out, and toggling a progress bar. Each view
 * helper looks up its view by resource ID in the layout now set. If the layout lacks the card,
 * ShowStatusMessage falls back to a toast and HideStatusMessage does nothing. If it lacks the
 * progress bar, ShowProgressBar does nothing.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using FunWithChatGpt.Utility;
using Result = Android.App.Result;
using Activity = Android.App.Activity;
using Android.Views.InputMethods;
using Android.Content;
using Android.Animation;
using Android.Graphics;
using Android.Views.Animations;

namespace FunWithChatGpt.Activities
{
    class BaseActivity : Activity
    {
        protected void HideKeyboard()
        {
            var imm = (InputMethodManager)this.GetSystemService(Context.InputMethodService);
            var view = this.CurrentFocus;
            // When nothing has focus, a new view is created so that the token lookup below still
            // has an object to read from.
            if (view == null) {
                view = new View(this);
            }
            imm.HideSoftInputFromWindow(view.WindowToken, 0);
        }

        protected void ShowStatusMessage(StatusMessageType msgType, string message)
        {
            CardView cardView = FindViewById<CardView>(Resource.Id.statusMessageCardView);
            if (cardView == null) 
            { 
                Toast.MakeText(this, message, ToastLength.Short).Show();
                return; 
            }

            // The same message type picks the card background, the label background and the label
            // text colour, so the label blends into the card.
            int backColor = ColorHelper.GetStatusMessageBackgroundColor(msgType);
            cardView.SetCardBackgroundColor(backColor);

            TextView text = FindViewById<TextView>(Resource.Id.statusMessageTextView);
            text.SetBackgroundColor(ColorHelper.GetStatusMessageBackgroundColor(msgType));
            text.SetTextColor(ColorHelper.GetStatusMessageForegroundColor(msgType));
            text.Text = message;
            cardView.Visibility = ViewStates.Visible;

            // The card starts offset downward by its own height and slides up to its laid-out
            // position over 200 ms. FillAfter keeps it at the end position once the animation
            // finishes.
            TranslateAnimation animation = new TranslateAnimation(0.0f, 0.0f, cardView.Height, 0.0f);
            animation.Duration = 200;
            animation.FillAfter = true;
            cardView.StartAnimation(animation);
        }

        protected void HideStatusMessage()
        {
            CardView? cardView = FindViewById<CardView>(Resource.Id.statusMessageCardView);
            if (cardView != null)
            {
                // This reverses the show animation. The card slides down by its height over 100 ms
                // and FillAfter holds it there. Visibility stays Visible, so the card is only
                // moved, not hidden.
                TranslateAnimation animation = new TranslateAnimation(0.0f, 0.0f, 0.0f, cardView.Height);
                animation.Duration = 100;
                animation.FillAfter = true;
                cardView.StartAnimation(animation);
            }
        }

        protected void ShowProgressBar(bool show)
        {
            ProgressBar? progressBar = FindViewById<ProgressBar>(Resource.Id.statusMessageprogressBar);
            if (progressBar != null)
            {
                // Invisible rather than Gone, so the bar keeps its layout space and nearby views
                // do not shift when it toggles.
                progressBar.Visibility = show ? ViewStates.Visible : ViewStates.Invisible;
            }
        }
    }
}
