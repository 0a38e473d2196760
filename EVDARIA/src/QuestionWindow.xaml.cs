using System.Windows;
using System.Windows.Controls;

namespace EVDARIA
{
    /// <summary>
    /// Asks a question with up to three answers, one button each; Answer is the index of the one
    /// chosen, or -1 when the window was closed without an answer.
    /// </summary>
    public partial class QuestionWindow : Window
    {
        public int Answer { get; private set; }

        public QuestionWindow(string question, string answer0, string answer1, string answer2)
        {
            InitializeComponent();
            Answer = -1;
            QuestionText.Text = question;
            string[] answers = { answer0, answer1, answer2 };
            for (int i = 0; i < answers.Length; ++i)
            {
                if (answers[i] == null)
                    continue;
                int index = i;
                var button = new Button { Content = answers[i], MinWidth = 75, Margin = new Thickness(6, 0, 0, 0) };
                button.Click += (sender, e) => { Answer = index; Close(); };
                AnswerPanel.Children.Add(button);
            }
        }
    }
}
