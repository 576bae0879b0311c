/*
 * Defines three difficulty levels: easy, medium and hard.
 */
namespace Dotty
{
    enum Difficulty
    {
        easy, medium, hard
    }
}
