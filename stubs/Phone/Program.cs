// The stand-in phone's console: reads commands a line at a time and prints the screen after each,
// then the prompt. At `quit` or end of input the app closes as at the back key on the first page.
using StandIn;

try
{
    var phone = new Phone();
    Console.Write(phone.Screen() + "> ");
    for (string line; !phone.Closed && (line = Console.ReadLine()) != null;)
    {
        if (Console.IsInputRedirected)
        {
            Console.WriteLine(line);
        }
        if (line.Trim() == "quit")
        {
            break;
        }
        try
        {
            phone.Do(line);
        }
        catch (Exception e) when (phone.Crash == null)
        {
            Console.WriteLine("? " + e.Message);
        }
        if (!phone.Closed)
        {
            Console.Write(phone.Screen() + "> ");
        }
    }
    if (!phone.Closed)
    {
        phone.Close();
    }
    Console.WriteLine("(closed)");
    return 0;
}
catch (Exception e)
{
    Console.WriteLine(e);
    return 1;
}
