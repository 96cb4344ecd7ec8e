/*
 * Runs a console loop that shows a three-item main menu, reads a number, and passes control to the
 * part 1 or part 2 example submenus until 3 is entered. The two example objects are built once and
 * reused on every pass. Title, separator and error output come from ExamplesUtility.
 */
using System;
using JsonExamples;

namespace ConsoleApplication
{
    public class Program
    {
        public static void Main(string[] args)
        {
            DoExamplesMenu();
            Console.ReadLine();
        }

        public static void DoExamplesMenu()
        {
            int choice = 0;
            Boolean status = false;
            // These are created once, outside the loop, so the same instances serve every visit to
            // their submenus.
            JsonExamplesPart1 examples1 = new JsonExamplesPart1();
            JsonExamplesPart2 examples2 = new JsonExamplesPart2();

            //at end of loop: exit program
            while (choice != 3)
            {
                Console.Clear();
                ExamplesUtility.DrawTitle("Examples Main Menu");
                // Passing 3 makes the printed exit number match the value the loop tests.
                DrawExamplesMenu(3);
                // On bad input such as "abc", TryParse sets choice to 0, so the loop keeps
                // running.
                status = Int32.TryParse(Console.ReadLine(), out choice);

                if (status) //valid integer
                {
                    switch (choice)
                    {
                        case 1: //submenu  part 1
                            examples1.DoExample1Menu();
                            break;
                        case 2: //submenu  part 2
                            examples2.DoExample2Menu();
                            break;

                        default: //at end of loop: case 3: exit menus
                            if (choice != 3)
                                ExamplesUtility.ErrorMessage();
                            break;
                    }
                }
                else
                    ExamplesUtility.ErrorMessage();
                // Zero and negative numbers also get the Menu prompt. Values above 3, such as 7,
                // print no prompt but still wait for a key.
                if (choice < 3)
                    Console.WriteLine("Press the Enter/Return Key for Menu");
                else if (choice == 3)
                    Console.WriteLine("Press the Enter/Return Key to Exit");
                // This pause keeps the output visible before Console.Clear wipes it at the top of
                // the loop.
                Console.ReadKey();


            }
        }
        /** 
         * draw menu for examples 
         * @param int : number of menu items or max_items (int) used in key entry
         * @return none 
         */
        private static void DrawExamplesMenu(int max_items)
        {
            Console.ForegroundColor = ConsoleColor.Blue;
            ExamplesUtility.DrawStarLine();
            Console.WriteLine("  1. Show Menu for Example Part 1");
            Console.WriteLine("  2. Show Menu for Example Part 2");
            Console.WriteLine("  {0}. Exit Examples", max_items);
            ExamplesUtility.DrawStarLine();
            Console.WriteLine("Make your choice: type 1, 2,... or {0} for exit", max_items);
            ExamplesUtility.DrawStarLine();
            // Resets the colour so later output is not drawn in blue.
            Console.ResetColor();
        }
    }
}
