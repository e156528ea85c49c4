/*
 * Runs one timed round for a category: twenty randomly coloured buttons, a ten-second progress bar
 * with a ticking sound, and an alert when time runs out. The constructor that takes a category
 * colours the buttons and starts the timer. A tap blanks that button and blocks further taps until
 * the OK button restarts the timer. When the bar empties, the alert either closes the page or
 * recolours and re-enables the buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin;
using Xamarin.Forms;

using BrivaNix.Resx;

namespace BrivaNix
{
	public partial class BrivaNixPage : ContentPage
	{
		/// <summary>
		/// Static, so the first page built with a category creates it and every later page reuses
		/// the same instance.
		/// </summary>
		public static SoundService soundService;

		List<Button> btn_list = new List<Button>();
		Boolean isPlaying = true;
		Boolean buttonsClickable = true;

		public BrivaNixPage ()
		{
			InitializeComponent ();
		}
		    
		public BrivaNixPage(String category)
		{
			btn_list = new List<Button>();
			isPlaying = true;
			buttonsClickable = true;

			InitializeComponent ();

			if (soundService == null)
			{
				soundService = new SoundService();
                
            }

			FillButtonList();
            ColorButtons();

			labelCategory.Text = category;
			ResetProgressBar();
		}

		/// <summary>
		/// Only one button can be taken per round: the flag stays false until OnOKButtonClicked
		/// sets it again.
		/// </summary>
		void OnButtonClicked(Object sender, EventArgs args)
		{
			if (buttonsClickable)
			{
				Button btn = (Button)sender;
				btn.BackgroundColor = Color.White;
				btn.IsEnabled = false;

				soundService.PlaySound("bubble_pop.wav");
				buttonsClickable = false;
			}
		}

		void OnOKButtonClicked(Object sender, EventArgs args)
		{
			ResetProgressBar();
			buttonsClickable = true;
		}

		async void ResetProgressBar()
		{
            soundService.PlaySound("three_beeps.wav");
            soundService.PlayBackgroundMusic("clockticking.wav");
			progessBar.Progress = 1;
			
			// Animates from 1 down to 0 over 10000 ms. The alert follows only while the page is
			// still showing, because OnDisappearing clears isPlaying.
			await progessBar.ProgressTo(0, 10000, Easing.Linear);
			if (Math.Abs(progessBar.Progress) < 0.5 && isPlaying)
			{
				soundService.StopBackgroundMusic();
				soundService.PlaySound("microwave_ding.wav");
				OnAlertYesNoClicked();
			}
		}

		async void OnAlertYesNoClicked()
		{
			// Returns true when the first (accept) button is chosen, and that closes this modal
			// page.
			bool answer = await DisplayAlert("Zeit ist rum!", "Kategorie wiederholen oder neue wählen", "Neu", "Wiederholen");
			if (answer)
			{
				 await Navigation.PopModalAsync();
			}
			else
			{
				ColorButtons();

				foreach(Button btn in btn_list)
				{
					btn.IsEnabled = true;
				}
			}
		}
						
		private void FillButtonList()
		{
			btn_list.Clear();
			btn_list.Add(btn_a);
			btn_list.Add(btn_b);
			btn_list.Add(btn_c);
			btn_list.Add(btn_d);
			btn_list.Add(btn_e);
			btn_list.Add(btn_f);
			btn_list.Add(btn_g);
			btn_list.Add(btn_h);
			btn_list.Add(btn_i);
			btn_list.Add(btn_j);
			btn_list.Add(btn_k);
			btn_list.Add(btn_l);
			btn_list.Add(btn_m);
			btn_list.Add(btn_n);
			btn_list.Add(btn_o);
			btn_list.Add(btn_p);
			btn_list.Add(btn_r);
			btn_list.Add(btn_s);
			btn_list.Add(btn_t);
			btn_list.Add(btn_u);
        }

		 private void ColorButtons()
		{
			Random random = new Random();
			for(int i = 0; i< btn_list.Count; i++)
			{
				//*** Select random Color for every Button from btn_list***
				int index = random.Next(0, App.colorsList.Count);
				// Colours may repeat across buttons. App.colorsList must not be empty, or
				// ElementAt throws.
				btn_list.ElementAt(i).BackgroundColor = App.colorsList.ElementAt(index);
			}
		}
		
		protected override void OnDisappearing()
		{
			soundService.StopBackgroundMusic();
			isPlaying = false;
		}
	}
}
